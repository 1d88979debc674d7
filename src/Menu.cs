/*
 * A menu button. A press shows the pressed texture and clicks if effects are on and the background
 * music is playing. A release either shows the loading texture and loads level 16, or quits,
 * depending on isQuit.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour {
	
	public Texture2D button1;
	public Texture2D button2;
	public AudioSource clickSound;
	public bool isQuit;
	private Sfx sfxOnOff;
	private BackgroundMusic musicOnOff;
	backButton loading;
	
	public void Start () {
		guiTexture.texture = button1;
		sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
		musicOnOff = GameObject.Find("BackgroundMusic").GetComponent<BackgroundMusic>();
		loading = GameObject.Find("BackButton").GetComponent<backButton>();
		// The back button's texture stays hidden while this menu is up and is shown again just
		// before a level loads.
		loading.guiTexture.enabled = false;
	}
		
	
	public void Update () {
		if (Input.touchCount > 0)
		{
			if(guiTexture.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						guiTexture.texture = button2;
						// The click depends on whether the music is actually playing, not on the
						// stored mute flag.
						if (sfxOnOff.sfxSound && musicOnOff.backgroundMusic.isPlaying)
						{
						clickSound.Play();
						}
					}
				if((Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						guiTexture.texture = button1;
						if (!isQuit)
						{
							loading.guiTexture.enabled = true;
							Application.LoadLevel(16);
						}
						else
						{
							Application.Quit();
						}
					}
			}
		}		
				
	}	
}
