using UnityEngine;

[System.Serializable]
public class Joystick3 : MonoBehaviour {
	
	public float wheelAngle;
	public float hubRadius = 20;
	public int touch2Watch = -1;
	public Car carScript;
	Vector3 oJoyPos;
	bool gripped;
	float gripAngle;
	GUITexture gui;
	
	public void Start ()
	{
		oJoyPos = transform.position;
		gui = GetComponent<GUITexture>();
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	public void Update () 
	{
		bool held = false;
		int tempCount = Input.touchCount;
		
		for(var i = 0 ; i < tempCount ; i++)
		{
			Touch touch = Input.GetTouch(i);
			// A finger that goes down on the wheel takes hold of it; it is followed by fingerId, so
			// the pads can be held at the same time.
			if ((touch2Watch == -1) && (touch.phase == TouchPhase.Began) && gui.HitTest(touch.position))
			{
				touch2Watch = touch.fingerId;
				gripped = false;
			}
			if ((touch.fingerId == touch2Watch) && (touch.phase != TouchPhase.Ended) && (touch.phase != TouchPhase.Canceled))
			{
				held = true;
				Vector2 fromCentre = touch.position - gui.GetScreenRect().center;
				// A finger on the hub has no angle, so it doesn't turn the wheel.
				if (fromCentre.magnitude > hubRadius)
				{
					// Degrees, counter-clockwise positive with screen y up. The wheel turns with the
					// finger, up to maxAngle * 20 each way (600 for a 30 degree steer).
					float fingerAngle = Mathf.Atan2(fromCentre.y, fromCentre.x) * Mathf.Rad2Deg;
					if (gripped)
					{
						float maxWheel = carScript.maxAngle * 20;
						wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(gripAngle, fingerAngle), -maxWheel, maxWheel);
					}
					gripAngle = fingerAngle;
					gripped = true;
				}
			}
		}
		// Released, or no finger on the screen: the wheel returns to the centre.
		if (!held)
		{
			touch2Watch = -1;
			wheelAngle = 0;
		}
	}
	
	/// <summary>
	/// Takes the wheel off the screen while the pause menu is open, so it can't be touched and
	/// doesn't steer.
	/// </summary>
	public void MoveAway ()
	{
		transform.position = new Vector3(-10, -10, oJoyPos.z);
		touch2Watch = -1;
		wheelAngle = 0;
	}
	
	public void MoveBack ()
	{
		transform.position = oJoyPos;
	}
}
