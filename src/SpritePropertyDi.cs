/*
 * Hides its own GameObject whenever hidegameobject is called.
 */
using UnityEngine;

public class SpritePropertyDi : MonoBehaviour {

	void Start () {
	
	}

    public void hidegameobject()
    {
        gameObject.SetActive(false);
    }
}
