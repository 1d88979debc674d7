/*
 * Each frame checks whether the car is stopped inside this garage. It counts the carsensor-tagged
 * positions within the collider's bounds. It sets the game script's carParked flag only when four
 * or more are inside and the speed is under 0.5 km/h, and clears it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Garage : MonoBehaviour {
	
	public bool parkCar;
	private game gameScript;

	public void Start () {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<game>();
	}

	public void Update () {
		int inBound = 0;	
		Bounds garageBounds;
		float speedab;
		GameObject maincarTemp = GameObject.FindGameObjectWithTag("car");
		// With no car present nothing is written, and carParked keeps its previous value.
		if(maincarTemp != null)
		{
		print("Ittttttttttttttttttt");
		garageBounds = gameObject.collider.bounds;
		GameObject[] carsensor;
		carsensor = GameObject.FindGameObjectsWithTag("carsensor");
			foreach (GameObject carsensorTemp in carsensor)
			{
				if(garageBounds.Contains(carsensorTemp.transform.position))
				{
					inBound = inBound + 1;
					Debug.Log(inBound);
				}
			}
			if(inBound >= 4)
			{
				// Converted to km/h, the 0.5 limit means the car must move slower than about 0.14
				// m/s.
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
