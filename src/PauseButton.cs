/*
 * Drives one pause-menu button. PauseMenu.pauseMegjelenik calls ActivatePauseMenu on all three
 * buttons, which shows them and arms touch handling. Update then shows the pressed texture while
 * the first touch is held, and runs the action chosen by buttonNr when the touch ends. Resume
 * undoes the pause step by step: it clears pauseMegnyitva, hides the background, restores
 * timeScale and hides the buttons through ResumeLevel. Restart and Main Menu reset timeScale and
 * load a scene.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        /// <summary>
        /// Shared by the Resume (1), Restart (2) and Main Menu (3) buttons; buttonNr picks the
        /// action, and touches are ignored until ActivatePauseMenu sets pauseMenu and after
        /// ResumeLevel clears it.
        /// </summary>
        [Serializable]
	public class PauseButton : MonoBehaviour
	{
		public  Texture2D button1 ;
		public  Texture2D button2 ;
		public  AudioSource clickSound ;
		private  Sfx sfxOnOff ;
		public  bool pauseMenu ;
		public  int buttonNr ;
		private  PauseButton restButton ;
		private  PauseButton mainMButton ;
		public  PauseBg pauseBg ;
		private  PauseMenu pauseMenuScript ;
		private  Joystick3 steeringWheel ;
		private  backButton loading ;
		public  virtual  void  Start (  )
		{
			transform.GetComponent<GUITexture>().enabled = false;
			pauseMenu = false;
			sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
			guiTexture.texture = button1;
		}
		
		public  virtual  void  Update (  )
		{
			// Only the first touch is tested, and only while pauseMenu is set, so a hidden button
			// ignores taps on its area.
			if( pauseMenu  && Input.touchCount > 0  && transform.GetComponent<GUITexture>().HitTest ( Input.GetTouch(0).position )  )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Began )
				{
					// button2 is the pressed look, kept from touch start until the touch ends,
					// when button1 returns.
					guiTexture.texture = button2;
					if( sfxOnOff.sfxSound  )
					{
						clickSound.Play ();
					}
				}
				if( Input.GetTouch(0).phase == TouchPhase.Ended )
				{
					guiTexture.texture = button1;
					if( buttonNr == 1 )
					{
						pauseBg = GameObject.Find("PauseBackground").GetComponent<PauseBg>();
						 pauseMenuScript = GameObject.Find("Pause Button").GetComponent<PauseMenu>();
						 steeringWheel = GameObject.Find("Steering Wheel").GetComponent<Joystick3>();
						// Clearing pauseMegnyitva lets the Android back key open the menu again
						// and moves the game timer label back on screen.
						pauseMenuScript.pauseMegnyitva = false;
						pauseBg.transform.GetComponent<GUITexture>().enabled = false;
						steeringWheel.MoveBack ();
						// Pausing set timeScale to 0, and that value stays global until reset, so
						// each action restores 1 before resuming or loading a scene.
						Time.timeScale = 1;
						ResumeLevel (  ) ;
					}
					if( buttonNr == 2 )
					{
						// The interstitial is shown before the reload starts.
						AdmobAd.Instance().ShowInterstitialAd();
						Time.timeScale = 1;
						 loading = GameObject.Find("BackButton").GetComponent<backButton>();
						// The persistent BackButton texture doubles as a loading indicator while
						// the current scene reloads.
						loading.transform.GetComponent<GUITexture>().enabled = true;
						Application.LoadLevel ( Application.loadedLevel );
					}
					if( buttonNr == 3 )
					{
						Time.timeScale = 1;
						 loading = GameObject.Find("BackButton").GetComponent<backButton>();
						// Going to scene 0, the indicator is hidden instead of shown.
						loading.transform.GetComponent<GUITexture>().enabled = false;
						Application.LoadLevel ( 0 );
					}
				}
			}
		}
		
		public  virtual  void  ActivatePauseMenu (  )
		{
			print ( "zsfsxzagfvxszgvxszgvf" ) ;
			pauseMenu = true;
			transform.GetComponent<GUITexture>().enabled = true;
		}
		
		/// <summary>
		/// Hides all three pause buttons and stops them reacting to touches; Restart and Main Menu
		/// are looked up by object name, so renaming them breaks resume.
		/// </summary>
		public  virtual  void  ResumeLevel (  )
		{
			restButton = GameObject.Find("Restart").GetComponent<PauseButton>();
			mainMButton = GameObject.Find("MainMenu").GetComponent<PauseButton>();
			transform.GetComponent<GUITexture>().enabled = false;
			restButton.transform.GetComponent<GUITexture>().enabled = false;
			mainMButton.transform.GetComponent<GUITexture>().enabled = false;
			pauseMenu = false;
			restButton.pauseMenu = false;
			mainMButton.pauseMenu = false;
		}
	}
