/*
 * A toggle button for sound effects. button1 and button3 are the on and off idle textures, and
 * button2 and button4 are their pressed forms. A release flips the shared Sfx flag and stops or
 * starts the car's motor sound. CarSoundInit, called from Car.Start, must run before a release so
 * that carSound is set.
 */
using UnityEngine;

[System.Serializable]
public class MuteEffects : MonoBehaviour {
	
	public Texture2D button1;
	public Texture2D button2;
	public Texture2D button3;
	public Texture2D button4;
	public Sfx sfxOnOff;
	public Car carSound;
		
	public void Start () {
		sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
		if (sfxOnOff.sfxSound)
		{
			guiTexture.texture = button1;
		}
		else
		{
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
						// The pressed texture is chosen from the current idle texture: button1
						// (on) becomes button2, and any other texture becomes button4.
						if (guiTexture.texture == button1)
						{
							guiTexture.texture = button2;
						}
						else
						{
							guiTexture.texture = button4;
						}
					}
				if((Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						// On release, button2 means effects were on, so they are switched off; any
						// other texture switches them on.
						if (guiTexture.texture == button2)
						{
						guiTexture.texture = button3;
						sfxOnOff.sfxSound = false;
						carSound.motorSound.Stop();
						}
						else 
						{
						guiTexture.texture = button1;
						sfxOnOff.sfxSound = true;
						carSound.motorSound.Play();
						}
					}
			}
		}		
				
	}
	
	public void CarSoundInit() {
		carSound = GameObject.Find("Car").GetComponent<Car>();
	}
}
