/*
 * Each frame zeroes the camera's roll and keeps its pitch and yaw, so the view stays level.
 */
using UnityEngine;

[System.Serializable]
public class CameraZConst : MonoBehaviour {

	public void Start () {
	
	}

	public void Update () {
		Vector3 camRotation = gameObject.transform.eulerAngles;
		camRotation.z = 0;
		gameObject.transform.eulerAngles = camRotation;
	}
}
