/*
 * Stores the highest unlocked level as a decimal number in a text file under
 * Application.persistentDataPath and reads it back, with a fallback of 1. Load writes that
 * fallback to disk whenever the file is missing or does not parse, so later calls find a valid
 * file.
 */
using System;
using System.IO;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class SaveFile : MonoBehaviour
	{
		private  int unlockedLevel ;
		public  virtual  void  Save ( int levelToSave  )
		{
			 // File.Create overwrites any earlier file, and closing the writer also closes the
			 // stream beneath it.
			 FileStream file = File.Create ( Boo.Lang.Runtime.RuntimeServices.op_Addition(Application.persistentDataPath, "/unlockedLevel2.dat") ) ;
			 StreamWriter writer = new StreamWriter ( file ) ;
			 PlayerData data = new PlayerData (  ) ;
			data.unlockedLevel = levelToSave;
			writer.Write ( data.unlockedLevel );
			writer.Close (  );
		}
		
		public  virtual  int  Load (  )
		{
			if( File.Exists ( Boo.Lang.Runtime.RuntimeServices.op_Addition(Application.persistentDataPath, "/unlockedLevel2.dat") )  )
			{
				 FileStream file = File.Open ( Boo.Lang.Runtime.RuntimeServices.op_Addition(Application.persistentDataPath, "/unlockedLevel2.dat"), FileMode.Open ) ;
				 StreamReader reader = new StreamReader ( file ) ;
				 PlayerData data = new PlayerData (  ) ;
				 // Surrounding whitespace is trimmed before parsing, so a file holding 7 plus a
				 // newline loads as 7, while text that is not a number resets progress to 1.
				 bool valid = int.TryParse ( reader.ReadToEnd (  ).Trim (  ), out data.unlockedLevel ) ;
				reader.Close (  );
				if( !valid )
				{
					Save ( 1 ) ;
					return 1;
				}
				unlockedLevel = data.unlockedLevel;
				return unlockedLevel;
			}
			else {
				Save ( 1 ) ;
				return 1;
			}
		}
	}
