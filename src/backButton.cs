/*
 * Acts as a single persistent object. The first instance stores itself in the static backBtn and
 * survives scene loads, and later copies destroy their own game objects. Its GUITexture serves as
 * the loading indicator that other scripts enable before loading a scene. On Android, the back key
 * quits from scene 0, returns from scene 16 to scene 0, and opens the pause menu in scenes 1 to
 * 15.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class backButton : MonoBehaviour
	{
		[NonSerialized]
		public static  GameObject backBtn ;
		public  bool musicMuted ;
		private  PauseMenu pauseMenu ;
		private  backButton loading ;
		public  virtual  void  Awake (  )
		{
			if( backBtn  )
				Destroy ( gameObject ) ;
			else backBtn = gameObject;
		}
		
		public  virtual  void  Start (  )
		{
			transform.GetComponent<GUITexture>().enabled = false;
			DontDestroyOnLoad ( this ) ;
		}
		
		public  virtual  void  Update (  )
		{
			// GetKeyDown fires once a press, so a key still held after a scene loads does not act
			// on that scene too.
			if( Application.platform == RuntimePlatform.Android  && Input.GetKeyDown ( KeyCode.Escape )  )
			{
				 int levelNr = Application.loadedLevel ;
				// Scenes outside 0 to 16 have no case, so the back key does nothing there.
				switch( levelNr )
				{
					case 0:
						Application.Quit (  );
						break;
					case 16:
						Application.LoadLevel ( 0 );
						break;
					case 15:
					case 14:
					case 13:
					case 12:
					case 11:
					case 10:
					case 9:
					case 8:
					case 7:
					case 6:
					case 5:
					case 4:
					case 3:
					case 2:
					case 1:
						 pauseMenu = GameObject.Find("Pause Button").GetComponent<PauseMenu>();
						// pauseMegnyitva keeps the back key from opening the menu a second time
						// while it is already shown.
						if( !pauseMenu.pauseMegnyitva )
						{
							pauseMenu.pauseMegjelenik (  );
						}
						break;
				}
			}
		}
	}
