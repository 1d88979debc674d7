/*
 * Keeps a visible wheel model matched to its WheelCollider each frame. It places the model at the
 * ground contact or at full suspension drop, applies the collider's steering, and builds a spin
 * angle from the collider's rpm.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class Wheel : MonoBehaviour
	{
		public  WheelCollider wCollider ;
		private  float wheelRotation ;
		public  virtual  void  Awake (  )
		{
			wheelRotation = 0;
		}
		
		public  virtual  void  Update (  )
		{
			 RaycastHit hit = default(RaycastHit) ;
			 Vector3 wheelPos = default(Vector3) ;
			// A hit within radius plus suspensionDistance puts the wheel center one radius above
			// the hit point; a miss hangs the wheel at full suspension length below the collider.
			if( Physics.Raycast ( wCollider.transform.position, -wCollider.transform.up, out hit, wCollider.radius  + wCollider.suspensionDistance )  )
			{
				wheelPos = hit.point + wCollider.transform.up * wCollider.radius;
			}
			else {
				wheelPos = wCollider.transform.position - wCollider.transform.up * wCollider.suspensionDistance;
			}
			transform.position = wheelPos;
			// Spin is applied about the local x axis and steering about the local y axis, both on
			// top of the collider's own rotation.
			transform.rotation = wCollider.transform.rotation * Quaternion.Euler ( wheelRotation, wCollider.steerAngle, 0 )  ;
			// rpm times 360 degrees over 60 seconds gives 6 degrees per second per rpm, so 100 rpm
			// adds 600 degrees each second.
			wheelRotation += wCollider.rpm * 6 * Time.deltaTime;
		}
	}
