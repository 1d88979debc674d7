/*
 * Each frame decides whether the car is parked in this spot. It counts the carsensor-tagged
 * objects whose positions fall inside this object's collider bounds. When at least four are inside
 * and the car moves slower than 0.5 km/h, it sets the game script's carParked flag; otherwise it
 * clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class CarParkingSpot : MonoBehaviour {

	private bool parked;
	private game gameScript;
	
	public void Start () {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
		Debug.Log("inBound: ");
	}
	
	public void Update () {
		int inBound = 0;	
		Bounds carBounds;
		float speedab;
		GameObject maincarTemp = GameObject.FindGameObjectWithTag("car");
		// With no car-tagged object present nothing is written, so carParked keeps its last value.
		if(maincarTemp != null)
		{
			carBounds = gameObject.collider.bounds;
			GameObject[] carsensor;
			carsensor = GameObject.FindGameObjectsWithTag("carsensor");
			foreach (GameObject carsensorTemp in carsensor)
			{
				if(carBounds.Contains(carsensorTemp.transform.position))
				{
					inBound = inBound + 1;
					Debug.Log("inBound: ");
					Debug.Log(inBound);
				}
			}
			if(inBound >= 4)
			{
				// m/s times 3.6 gives km/h; 0.1 m/s is 0.36 km/h, which still counts as stopped.
				speedab = maincarTemp.rigidbody.velocity.magnitude * 3.6f;
				if (speedab < 0.5f)
				{
				gameScript.carParked = true;
				}
				else
				{
				gameScript.carParked = false;
				}
			}
			else
			{
			gameScript.carParked = false;
			}
		}
	}
}
