/*
 * Destroys its own game object two seconds after Start, so spawned effects remove themselves.
 */
using UnityEngine;
using System.Collections;

public class EffectManager : MonoBehaviour
{
	void Start ()
    {
        StartCoroutine("CloseEffect");
	}

    IEnumerator CloseEffect()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
