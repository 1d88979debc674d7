/*
 * A toggle button for background music. The mute flag is kept on the back button object. A press
 * flips the flag and shows a pressed texture. A release stops or starts the background music's
 * audio and settles on an idle texture. button1 and button3 are the unmuted and muted idle
 * textures, and button2 and button4 are their pressed forms.
 */
using UnityEngine;

[System.Serializable]
public class MuteMusic : MonoBehaviour {
	
	public Texture2D button1;
	public Texture2D button2;
	public Texture2D button3;
	public Texture2D button4;
	GameObject bgMusic;
	
	public backButton musicMuted;
	
	public void Start () {
		musicMuted = GameObject.Find("BackButton").GetComponent<backButton>();
		bgMusic = GameObject.Find("BackgroundMusic");
		// The idle texture at start mirrors the stored flag, and the assignments leave the flag's
		// value unchanged.
		if (musicMuted.musicMuted == false)
		{
			musicMuted.musicMuted = false;
			guiTexture.texture = button1;
		}
		else
		{
			musicMuted.musicMuted = true;
			guiTexture.texture = button3;
		}
	}
		
	
	public void Update () {
		if (Input.touchCount > 0)
		{
			if(guiTexture.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						// A press sets the flag from the texture: button1 (unmuted) mutes, and
						// anything else unmutes.
						if (guiTexture.texture == button1)
						{
						musicMuted.musicMuted = true;
						guiTexture.texture = button2;
						}
						else
						{
						musicMuted.musicMuted = false;
						guiTexture.texture = button4;
						}
					}
				if((Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						// Playback is toggled according to whether the audio is currently playing
						// rather than according to the flag.
						if (bgMusic.audio.isPlaying)
						{
							bgMusic.audio.Stop();
						}
						else
						{
							bgMusic.audio.Play();
						}
						if (guiTexture.texture == button2)
						{
						guiTexture.texture = button3;
						}
						else
						{
						guiTexture.texture = button1;
						}
					}
			}
		}		
				
	}
			
}
