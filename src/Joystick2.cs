/*
 * Turns touches on a gas or brake pad texture into a tapCount of 1 or 0, which Car reads each
 * physics step. A touch that begins on the pad sets the count and changes the texture's alpha to
 * 0.5. A touch that ends there clears the count and changes the alpha to 0.25. When the screen has
 * no touches, the count is cleared and the pad's position is reset.
 */
using UnityEngine;

[System.Serializable]
public class Joystick2 : MonoBehaviour {
	
	public Transform player;
	public float maxJoyDelta = 0.1f;
		
	Vector2 oJoyPos;
	Vector2 joyDelta;
	public Transform joyTrans;
	public int touch2Watch = -1;
	public Vector2 position;
	public bool touchPad;
	public Car  carScript;
	public int tapCount;
	GUITexture gui;
	GUITexture gas;
	GUITexture brake;
	private Vector2 pivotPoint;
	
	public void Start ()
	{
		joyTrans = transform;
		// The starting position is kept so it can be restored whenever all touches stop.
		oJoyPos = joyTrans.position;
		gui = GetComponent<GUITexture>();
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
		brake = GameObject.Find("Brake Pad").GetComponent<GUITexture>();
		gas = GameObject.Find("Gas Pad").GetComponent<GUITexture>();
	}
	
	public void Update () 
	{
		Color color;
		int tempCount = Input.touchCount;
		
		// Because this reset runs on every frame without touches, a finger that slides off the pad
		// before lifting still releases it once the screen is empty.
		if (tempCount == 0) //No Touch
		{
			tapCount = 0;
			joyTrans.position = oJoyPos;
			position.x = 0;
			touch2Watch = -1;
		}
		else
		{
			for(var i = 0 ; i < tempCount ; i++)
			{
				// Only touches over this texture count, and only when touchPad is set.
				if (guiTexture.HitTest(Input.GetTouch(i).position) && (touchPad == true)) //Check if its in the areas for the controlls or the joystick
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began) //Check if its only began to touch the joystick
					{
						// tapCount changes only at the start or end of a touch, so a held or
						// moving touch keeps the last value.
						tapCount = 1;
						
						color = gui.color;
						color.a = 0.5F;
						gui.color = color;
					}
					if ((Input.GetTouch(i).phase == TouchPhase.Ended))
					{
						tapCount = 0;
						
						color = gui.color;
						color.a = 0.25F;
						gui.color = color;
					}
				}
			}
		}
	}
}
