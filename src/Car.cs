/*
 * Drives the player car from the on-screen steering wheel, gas pad and brake pad. FixedUpdate
 * turns pad taps into motor or brake torque on all four wheel colliders and steers the front pair.
 * Update raises the engine pitch with speed. Hitting an obstacle tag reports a crash to the game
 * script. The crashed, outOfTime and clear flags are set by their methods: all three cut off the
 * gas, and clear also forces the braking path. Start must find the named pad, sound and game
 * objects before FixedUpdate runs.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour {
	
	public WheelCollider frontRight;
	public WheelCollider frontLeft;
	public WheelCollider backRight;
	public WheelCollider backLeft;
	public float maxAngle;
	public float maxTorque = 22000;
	public int brakeTorque;	
	[HideInInspector]
	public float wheelAngle;
	[HideInInspector]
	public bool crashed;	
	[HideInInspector]
	public bool outOfTime;
	[HideInInspector]
	public bool clear;	
	[HideInInspector]
	public game gameScript;
	public Joystick3 joySteer;
	public Joystick2 joyGas;
	public Joystick2 joyBrake;
	public float carSpeed;
	public float carSpeed2;
	public Sfx sfxOnOff;
	public MuteEffects muteEffectsScript;
	public AudioSource motorSound;
	
	public void Start () {
		// Setting the centre of mass slightly below the body origin makes the car less prone to
		// tipping in turns.
		rigidbody.centerOfMass = new Vector3 (0, -0.05f, 0);
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
		joySteer = GameObject.Find("Steering Wheel").GetComponent<Joystick3>();
		joyBrake = GameObject.Find("Brake Pad").GetComponent<Joystick2>();
		joyGas = GameObject.Find("Gas Pad").GetComponent<Joystick2>();
		sfxOnOff = GameObject.Find("Sfx").GetComponent<Sfx>();
		muteEffectsScript = GameObject.Find("SfxButton").GetComponent<MuteEffects>();
		muteEffectsScript.CarSoundInit();
		
		if (sfxOnOff.sfxSound)
		{
			motorSound.Play();
		}
	}
	
	public void FixedUpdate () {
		// carSpeed is refreshed only while the brake is not held, so during a brake it keeps the
		// value from the moment the brake was pressed.
		if (joyBrake.tapCount == 0)
		{
		carSpeed = (rigidbody.velocity.magnitude)*5;	
		}
		// carSpeed2 is the same scaled speed with its sign flipped and is refreshed every step;
		// Update uses it for the engine pitch.
		carSpeed2 = -(rigidbody.velocity.magnitude)*5;
			
		if ((joyBrake.tapCount > 0)||(clear == true))
		{
			// Above 0.1 the wheels brake; at a near standstill the same input drives backwards
			// instead. Example: a velocity magnitude of 0.01 gives carSpeed 0.05, so reverse
			// torque is applied.
			if ((carSpeed > 0.1f)||(carSpeed < -0.1f))
			{
				backLeft.brakeTorque = brakeTorque;
				backRight.brakeTorque = brakeTorque;
				frontLeft.brakeTorque = brakeTorque;
				frontRight.brakeTorque = brakeTorque;
				backLeft.motorTorque = 0;
				backRight.motorTorque = 0;
				frontLeft.motorTorque = 0;
				frontRight.motorTorque = 0;
			}
			else
			{
				backRight.brakeTorque = 0;
				backLeft.brakeTorque = 0;
				frontRight.brakeTorque = 0;
				frontLeft.brakeTorque = 0;
				// Torque is scaled by the step time; with the default maxTorque of 22000 and a
				// 0.02 s step, each wheel gets -440.
				backRight.motorTorque = maxTorque * -1.0f * Time.deltaTime;
				backLeft.motorTorque = maxTorque * -1.0f * Time.deltaTime;
				frontRight.motorTorque = maxTorque * -1.0f * Time.deltaTime;
				frontLeft.motorTorque = maxTorque * -1.0f * Time.deltaTime;
			}
		}
		else
		{
			backRight.brakeTorque = 0;
			backLeft.brakeTorque = 0;
			frontRight.brakeTorque = 0;
			frontLeft.brakeTorque = 0;
			// Gas drives only while no crash, timeout or clear flag is set; otherwise the motor
			// torque is zeroed and the car rolls freely.
			if ((joyGas.tapCount > 0) && (crashed == false) && (outOfTime == false) && (clear == false))
			{
				backRight.motorTorque = maxTorque * 1.0f * Time.deltaTime;
				backLeft.motorTorque = maxTorque * 1.0f * Time.deltaTime;
				frontRight.motorTorque = maxTorque * 1.0f * Time.deltaTime;
				frontLeft.motorTorque = maxTorque * 1.0f * Time.deltaTime;
			}
			else
			{
				backRight.motorTorque = 0;
				backLeft.motorTorque = 0;
				frontLeft.motorTorque = 0;
				frontRight.motorTorque = 0;
			}
		}
		// The steering wheel's angle is divided by 20 and negated; a wheel angle of 200 gives -10
		// degrees on both front wheels.
		wheelAngle = -joySteer.wheelAngle / 20;	
		frontRight.steerAngle = wheelAngle;
		frontLeft.steerAngle = wheelAngle;
	}
	
	public void Update () {
		if (audio.isPlaying)
		{
		float pit;
		// Pitch rises linearly from 0.6; at a velocity of 6, carSpeed2 is -30 and the pitch is
		// 1.6.
		pit = -carSpeed2 / 30 + 0.6f;
		audio.pitch = pit;
		}
	}
	
	public void OnCollisionEnter (Collision col) {
		string colTag = null;
		colTag = col.gameObject.tag;
		// Only these obstacle tags count as a crash; any other contact is ignored.
		if ((colTag == "cone") || (colTag == "baricade") || (colTag == "crate") || (colTag == "fence") || (colTag == "pole") || (colTag == "wall") || (colTag == "block") || (colTag == "pipe"))
		{
			Crashed();
		}
	}
	
	/// <summary>
	/// Sets the flag that blocks the gas, then passes the crash to the game script.
	/// </summary>
	public void Crashed () {
		crashed = true;
		gameScript.Crashed();
	}
	
	public void OutOfTime () {
		outOfTime = true;
	}
	
	public void Clear () {
		clear = true;
	}
}
