/*
 * Holds the unlocked level number that SaveFile writes and reads as plain text.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class PlayerData
	{
		public  int unlockedLevel ;
	}
