using UnityEngine;

public class RotateGuangQuan : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Spins about its own Z axis at 300 degrees per second, frame-rate independent.
		this.gameObject.transform.Rotate(0,0,-300*Time.deltaTime, Space.Self);
	}
}
