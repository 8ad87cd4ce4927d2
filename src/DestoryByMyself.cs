/*
 * Removes its own GameObject one second after Start, through a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class DestoryByMyself : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine("DestoryMyself");
	}

	private IEnumerator DestoryMyself()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy (this.gameObject);
	}
}
