/*
 * A button that replays or advances a level using values stored in PlayerPrefs before this scene.
 * LevelToLoad gives the level index, and AgainOrNext picks the again texture (button1) or the next
 * texture (button2). Start reads both values, then clears PlayerPrefs. A press swaps to button3 or
 * button4 and clicks; a release restores the texture and loads the level.
 */
using UnityEngine;

[System.Serializable]
public class NextAgain : MonoBehaviour {
	
	public Texture2D button1;
	public Texture2D button2;
	public Texture2D button3;
	public Texture2D button4;
	public AudioSource clickSound;
	public int nLev;
	public string nA;
	
	private Sfx sfxOnOff;
	backButton music;
	
	public void Start () {
		sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
		music = GameObject.Find("BackButton").GetComponent<backButton>();
		// GetInt returns 0 when the key is missing, so without a stored value level 0 is loaded.
		nLev = PlayerPrefs.GetInt("LevelToLoad");
		nA = PlayerPrefs.GetString("AgainOrNext");
		if (nA == "Again")
		{
			guiTexture.texture = button1;
		}
		else
		{
			guiTexture.texture = button2;
		}
		// DeleteAll removes every saved key, not just these two.
		PlayerPrefs.DeleteAll();
	}

	
	public void Update () {
		if (Input.touchCount > 0)
		{
			if(guiTexture.HitTest(Input.GetTouch(0).position))
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						// The two checks run in order, so a press that turns button1 into button3
						// fails the second test, and only one swap happens per press.
						if (guiTexture.texture == button1)
						{
						guiTexture.texture = button3;
						if(sfxOnOff.sfxSound && music.musicMuted == false)
						{
						clickSound.Play();
						}
						}
						if (guiTexture.texture == button2)
						{
						guiTexture.texture = button4;
						if(sfxOnOff.sfxSound && music.musicMuted == false)
						{
						clickSound.Play();
						}
						}
				}
			
				if((Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						// The release follows the same order: button3 becomes button1, which then
						// fails the button4 test.
						if (guiTexture.texture == button3)
						{
						guiTexture.texture = button1;
						}
						if (guiTexture.texture == button4)
						{
						guiTexture.texture = button2;
						}						
						// The back button's loading texture is enabled before the level load
						// starts.
						music.guiTexture.enabled = true;
						Application.LoadLevel(nLev);
					}
			}
		}		
				
	}	
}
