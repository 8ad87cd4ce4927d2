using UnityEngine;

/// <summary>
/// Added to a spawned particle effect: removes the effect after its lifespan, so looping effects
/// do not stay on screen (the spawners drop destroyed entries from their lists).
/// </summary>
public class Lifespan : MonoBehaviour {
	public float lifespan = 2f;

	void Update() {
		lifespan -= Time.deltaTime;
		if (lifespan <= 0) Destroy(gameObject);
	}
}
