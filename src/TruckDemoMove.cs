/*
 * Plays a scripted demo on the Truck on the same object: three rounds of timed drive and stop
 * commands in both directions, each round waiting 15.3 seconds in all. Nothing runs if no Truck is
 * found.
 */
using UnityEngine;
using System.Collections;

public class TruckDemoMove : MonoBehaviour {

	private Truck truck;

	private IEnumerator coMoveTruck() {
		truck = GetComponent<Truck> ();
		if (truck != null)
		for (int i = 0; i < 3; i++) {
			yield return new WaitForSeconds(2f);
			truck.TruckMove (true, DurectionTruck.left);
			yield return new WaitForSeconds(0.3f);
			// Direction is ignored when stopping, so left is passed for every stop.
			truck.TruckMove (false, DurectionTruck.left);
			yield return new WaitForSeconds(1f);
			truck.TruckMove (true, DurectionTruck.right);
			yield return new WaitForSeconds(0.5f);
			truck.TruckMove (false, DurectionTruck.left);
			yield return new WaitForSeconds(0.5f);
			truck.TruckMove (true, DurectionTruck.left);
			yield return new WaitForSeconds(2f);
			truck.TruckMove (false, DurectionTruck.left);
			yield return new WaitForSeconds(2f);
			truck.TruckMove (true, DurectionTruck.right);
			yield return new WaitForSeconds(2f);
			truck.TruckMove (false, DurectionTruck.left);
			yield return new WaitForSeconds(5f);
		}
		yield return 0;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine(coMoveTruck());
	}

}
