/*
 * Deactivates its own GameObject when Hide is called.
 */
using UnityEngine;

public class SelfHide : MonoBehaviour {

    public void Hide()
    {
        gameObject.SetActive(false);
    }

	
}
