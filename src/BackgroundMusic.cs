/*
 * Keeps one music object alive across scene loads: the first instance claims the static slot,
 * later copies destroy themselves, and playback starts unless muted.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundMusic : MonoBehaviour
{
	public AudioSource backgroundMusic;
	public static GameObject bgAudio;
	backButton music;
	
	public void Awake()
	{
		// The static field outlives scene loads, so any instance created after the first finds it
		// set and removes its own game object.
		if(bgAudio)
		{
			GameObject.Destroy(gameObject);
		}
		else
		{
			bgAudio = gameObject;
		}	 
	}
	
	public void Start () {
		music = GameObject.Find("BackButton").GetComponent<backButton>();
		if (!music.musicMuted)
		{
			print ("johet a zene");
			backgroundMusic.Play();
		}	
		DontDestroyOnLoad (this);
	}
	
	public void Update () {
	
	}
}
