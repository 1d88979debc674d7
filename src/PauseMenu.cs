/*
 * Opens the pause menu when the pause button is tapped. Start resolves the three PauseButton
 * instances, the background and the steering wheel by object name, and Update waits for a touch on
 * this texture to end. pauseMegjelenik then freezes game time and shows everything. backButton
 * calls pauseMegjelenik on the Android back key, and the Resume path in PauseButton reverses it.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class PauseMenu : MonoBehaviour
	{
		public  bool pause ;
		public  GUIStyle bgStyle ;
		private  GameObject carSound ;
		private  PauseButton resButton ;
		private  PauseButton restButton ;
		private  PauseButton mainMButton ;
		private  Joystick3 steeringWheel ;
		private  PauseBg pauseBg ;
		public  bool pauseMegnyitva ;
		public  Texture2D button1 ;
		public  Texture2D button2 ;
		public  virtual  void  Start (  )
		{
			carSound = GameObject.Find("Car");
			resButton = GameObject.Find("Resume").GetComponent<PauseButton>();
			restButton = GameObject.Find("Restart").GetComponent<PauseButton>();
			mainMButton = GameObject.Find("MainMenu").GetComponent<PauseButton>();
			pauseBg = GameObject.Find("PauseBackground").GetComponent<PauseBg>();
			steeringWheel = GameObject.Find("Steering Wheel").GetComponent<Joystick3>();
			guiTexture.texture = button1;
		}
		
		public  virtual  void  Update (  )
		{
			if( Input.touchCount > 0  && transform.GetComponent<GUITexture>().HitTest ( Input.GetTouch(0).position )  )
			{
				if( Input.GetTouch(0).phase == TouchPhase.Began )
				{
					print ( "ooooooooooooooooooooooooooooooooo" ) ;
				}
				if( Input.GetTouch(0).phase == TouchPhase.Ended )
				{
					// The menu opens on touch release, not press, and only while the texture is
					// button1.
					if( guiTexture.texture == button1 )
					{
						pauseMegjelenik (  ) ;
					}
				}
			}
		}
		
		public virtual  void  pauseMegjelenik (  )
		{
			// timeScale 0 makes Time.deltaTime 0, which also stops the countdown in game.Update
			// until a pause button restores it.
			Time.timeScale = 0;
			pauseMegnyitva = true;
			pause = true;
			pauseBg.transform.GetComponent<GUITexture>().enabled = true;
			// MoveAway here is paired with MoveBack in the Resume action.
			steeringWheel.MoveAway ();
			resButton.ActivatePauseMenu (  ) ;
			restButton.ActivatePauseMenu (  ) ;
			mainMButton.ActivatePauseMenu (  ) ;
		}
	}
