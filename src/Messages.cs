/*
 * Shows one of three result textures, button1 for well done, button2 for a crash and button3 for
 * running out of time, and stays hidden until one of these methods is called.
 */
using UnityEngine;

[System.Serializable]
public class Messages : MonoBehaviour {

	
	public Texture2D button1;
	public Texture2D button2;
	public Texture2D button3;

	
	/// <summary>
	/// Hiding it in Awake keeps it off from the first frame.
	/// </summary>
	public void Awake () {
		guiTexture.enabled = false;
	}
	
	public void WellDone () {
		print ("aaaaaaaaaaaaaaaaa");
		guiTexture.enabled = true;
		guiTexture.texture = button1;
	}

	public void Crashed () {
		guiTexture.enabled = true;
		guiTexture.texture = button2;
	}
	
	public void OutOfTime () {
		guiTexture.enabled = true;
		guiTexture.texture = button3;
	}
	
}
