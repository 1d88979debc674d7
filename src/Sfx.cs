/*
 * Holds the sound-effects switch that PauseButton and SelectMenu read before playing clicks; it
 * starts on, and its object survives scene loads.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class Sfx : MonoBehaviour
	{
		public  bool sfxSound ;
		public  Sfx (  )
		{
			sfxSound = true;
		}
		
		public  virtual  void  Start (  )
		{
			DontDestroyOnLoad ( this ) ;
		}
		
		public  virtual  void  Update (  )
		{
		}
	}
