/*
 * Reports a crash to the Car found by the car tag when the trailer hits an object tagged as one of
 * seven obstacle kinds.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

        [Serializable]
	public class Trailer : MonoBehaviour
	{
		private  Car carScript ;
		public  virtual  void  Awake (  )
		{
			carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
		}
		
		public  virtual  void  OnCollisionEnter ( Collision col  )
		{
			 string colTag = null ;
			colTag = col.gameObject.tag;
			// Any other tag, including untagged objects, falls through the switch and is ignored.
			switch( colTag )
			{
				case "cone":
				case "baricade":
				case "fence":
				case "pole":
				case "garadge":
				case "block":
				case "pipe":
					carScript.Crashed (  );
					break;
			}
		}
	}
