/*
 * Makes one level-select button. Start compares its LevelNr with the unlocked level from SaveFile
 * and shows either button1 or button3. Update reacts only while the texture is button1 or button2,
 * and releasing a touch loads the scene whose build index equals LevelNr.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class SelectMenu : MonoBehaviour
	{
		public  Texture2D button1 ;
		public  Texture2D button2 ;
		public  Texture2D button3 ;
		public  AudioSource clickSound ;
		public  int LevelNr ;
		private  SaveFile saveLevelScript ;
		private  int maxLevel ;
		public  Sfx sfxOnOff ;
		private  BackgroundMusic musicOnOff ;
		private  backButton loading ;
		public  virtual  void  Awake (  )
		{
			 // Awake runs before Start, so saveLevelScript is already set when Start calls Load.
			 saveLevelScript = GameObject.Find("SaveLoad").GetComponent<SaveFile>();
			sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
			 musicOnOff = GameObject.Find("BackgroundMusic").GetComponent<BackgroundMusic>();
			loading = GameObject.Find("BackButton").GetComponent<backButton>();
			// The shared loading texture is hidden here because level loads elsewhere turn it on.
			loading.transform.GetComponent<GUITexture>().enabled = false;
		}
		
		public  virtual  void  Start (  )
		{
			maxLevel = saveLevelScript.Load (  ) ;
			// With 3 unlocked, LevelNr 3 gets button1, while LevelNr 4 gets button3 and stays
			// inert because Update skips button3.
			if( LevelNr <= maxLevel )
			{
				guiTexture.texture = button1;
			}
			else {
				guiTexture.texture = button3;
			}
		}
		
		public  virtual  void  Update (  )
		{
			if( guiTexture.texture == button1  || guiTexture.texture == button2 )if( Input.touchCount > 0  && transform.GetComponent<GUITexture>().HitTest ( Input.GetTouch(0).position )  )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Began )
				{
					guiTexture.texture = button2;
					// The click plays only when effects are on and the background music is
					// currently playing.
					if( sfxOnOff.sfxSound  && musicOnOff.backgroundMusic.isPlaying )
					{
						clickSound.Play ();
					}
				}
				if( Input.GetTouch(0).phase == TouchPhase.Ended )
				{
					guiTexture.texture = button1;
					loading.transform.GetComponent<GUITexture>().enabled = true;
					Application.LoadLevel ( LevelNr );
				}
			}
		}
	}
