/*
 * A button that shows its pressed texture on touch and plays a click if effects are on and music
 * is not muted. On release it enables the back button's texture and loads level 0.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
	public Texture2D button1;
	public Texture2D button2;
	public AudioSource clickSound;
	private Sfx sfxOnOff;
	backButton music;
	
	public void Start () {
		sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
		music = GameObject.Find("BackButton").GetComponent<backButton>();
		guiTexture.texture = button1;
	}
		
	
	public void Update () {
		if (Input.touchCount > 0)
		{
			// Only the first touch is tested, so a second finger on the button is ignored.
			if(guiTexture.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						guiTexture.texture = button2;
						if (sfxOnOff.sfxSound && music.musicMuted == false)
						{
						clickSound.Play();
						}
					}
				if((Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						guiTexture.texture = button1;
						music.guiTexture.enabled = true;
						Application.LoadLevel(0);
					}
			}
		}		
				
	}	
}
