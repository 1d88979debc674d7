/*
 * Hides its texture when the scene starts; nothing here shows it again.
 */
using UnityEngine;

[System.Serializable]
public class PauseBg : MonoBehaviour {

	public void Start () {
		guiTexture.enabled = false;	
	}

	public void Update () {
	
	}
}
