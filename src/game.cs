/*
 * Runs one level. Update counts timeLeft down, and running out of time, crashing or parking ends
 * play: each stops the countdown and arms a delay of timerDelay seconds, after which the level
 * restarts or the next one follows. Both paths store the target level and an Again or Next marker
 * in PlayerPrefs and load the last scene of the build. The exception is a level whose index is at
 * least levelCount minus 3, which returns to scene 0. LoadNewLevel also raises the saved unlock
 * level, and OnGUI draws the remaining time as mm:ss.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class game : MonoBehaviour
	{
		private  bool restartLevel ;
		private  bool nextLevel ;
		private  bool setTimer ;
		private  float timer ;
		private  int timerDelay ;
		private  bool runTimer ;
		public  float timeLeft ;
		private  int min ;
		private  int sec ;
		public  GUISkin skin ;
		private  bool outOfTime ;
		private  bool crashed ;
		[HideInInspector]
		public  bool carParked ;
		[HideInInspector]
		private  Car carScript ;
		private  SaveFile saveLevelScript ;
		private  GameObject bgMusic ;
		private  Messages messages ;
		private  PauseMenu pauseMenuScript ;
		private  backButton loading ;
		public  game (  )
		{
			runTimer = true;
		}
		
		public  virtual  void  Awake (  )
		{
			carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
			 saveLevelScript = GameObject.Find("SaveLoad").GetComponent<SaveFile>();
			 bgMusic = GameObject.Find("BackgroundMusic");
			messages = GameObject.Find("Messages").GetComponent<Messages>();
			pauseMenuScript = GameObject.Find("Pause Button").GetComponent<PauseMenu>();
			loading = GameObject.Find("BackButton").GetComponent<backButton>();
			loading.transform.GetComponent<GUITexture>().enabled = false;
			Destroy ( bgMusic ) ;
			Main (  ) ;
		}
		
		public virtual  void  Start (  )
		{
			AdmobAd.Instance().LoadInterstitialAd(true);
		}
		
		public  virtual  void  Update (  )
		{
			// min and sec are recomputed every frame from timeLeft for FormatTime; 75.4 seconds
			// gives min 1 and sec 15.
			min = (int)(timeLeft / 60);
			sec = (int)(timeLeft % 60);
			if( runTimer )
			{
				// The countdown clamps at 0 and calls OutOfTime, which clears runTimer so the call
				// happens once.
				if( !(timeLeft <= 0)  )
				{
					timeLeft -= 1 * Time.deltaTime;
				}
				else {
					timeLeft = 0;
					OutOfTime (  );
				}
			}
			if( setTimer )
			{
				// Once the delay passes, restartLevel is checked before nextLevel, so if both are
				// set the level restarts.
				if( !(timer >= timerDelay)  )
				{
					timer += 1 * Time.deltaTime;
				}
				else {
					timer = 0;
					if( restartLevel )
					{
						RestartLevel (  );
					}
					else if( nextLevel )
					{
						LoadNewLevel (  );
					}
				}
			}
			// The crashed and outOfTime flags stop a parked car from counting after the level has
			// already failed; while the condition holds, NextLevel is entered again each frame.
			if( carParked  && !crashed  && !outOfTime )
			{
				NextLevel (  ) ;
			}
		}
		
		public  virtual  void  OutOfTime (  )
		{
			outOfTime = true;
			messages.OutOfTime (  );
			setTimer = true;
			restartLevel = true;
			runTimer = false;
			carScript.OutOfTime (  );
		}
		
		public  virtual  void  Crashed (  )
		{
			crashed = true;
			messages.Crashed (  );
			setTimer = true;
			restartLevel = true;
			runTimer = false;
		}
		
		public  virtual  void  NextLevel (  )
		{
			nextLevel = true;
			setTimer = true;
			runTimer = false;
			messages.WellDone (  );
			carScript.Clear (  );
		}
		
		public  virtual  void  RestartLevel (  )
		{
			AdmobAd.Instance().ShowInterstitialAd();
			// Both values go into PlayerPrefs before the scene change, since this component's
			// fields do not outlive the load.
			PlayerPrefs.SetInt("LevelToLoad", Application.loadedLevel);
			PlayerPrefs.SetString("AgainOrNext", "Again");
			Application.LoadLevel ( Application.levelCount - 1 );
		}
		
		public  virtual  void  LoadNewLevel (  )
		{
			 int lastLevel ;
			 int curentLevel ;
			 int unlockedLevels ;
			lastLevel = Application.levelCount;
			curentLevel = Application.loadedLevel;
			unlockedLevels = saveLevelScript.Load (  );
			// Progress only rises: leaving scene 4 with 7 unlocked keeps 7, while leaving it with
			// 4 unlocked saves 5.
			if( unlockedLevels < curentLevel + 1 )
			{
				saveLevelScript.Save ( curentLevel + 1 ) ;
			}
			PlayerPrefs.SetInt("LevelToLoad", curentLevel + 1);
			PlayerPrefs.SetString("AgainOrNext", "Next");
			AdmobAd.Instance().ShowInterstitialAd();
			// With 18 scenes the limit is 15, so scene 14 loads scene 17, while scene 15 returns
			// to scene 0.
			lastLevel -= 3;
			if( curentLevel < lastLevel )
			{
				Application.LoadLevel ( Application.levelCount - 1 );
			}
			else {
				Application.LoadLevel ( 0 );
			}
		}
		
		public  virtual  void  OnGUI (  )
		{
			GUI.skin = skin;
			 string fTime = FormatTime (  ) ;
			if( !pauseMenuScript.pauseMegnyitva )
			{
				GUI.Label ( new Rect(Screen.width / 2 - 60,40, 150, 20), fTime, "time" ) ;
			}
			else {
				// While the menu is open, the label moves to y -40, above the top of the screen,
				// which hides it.
				GUI.Label ( new Rect(Screen.width / 2 - 60,-40, 150, 20), fTime, "time" ) ;
			}
		}
		
		public virtual string FormatTime (  )
		{
			 string time = null ;
			// Both parts are padded to two digits, so min 1 and sec 5 give 01:05; a minute count
			// above 99 prints in full.
			if( min < 10 )
			{
				time = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("0", min.ToString (  )), ":");
			}
			else {
				time = Boo.Lang.Runtime.RuntimeServices.op_Addition(min.ToString (  ), ":");
			}
			if( sec < 10 )
			{
				time = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(time, "0"), sec.ToString (  ));
			}
			else {
				time = Boo.Lang.Runtime.RuntimeServices.op_Addition(time, sec.ToString (  ));
			}
			return time;
		}
		
		/// <summary>
		/// Main is not a Unity callback; Awake calls it to set the two-second delay.
		/// </summary>
		public  virtual  void  Main (  )
		{
			timerDelay = 2;
		}
	}
