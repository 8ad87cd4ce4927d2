/*
 * Plays the clip named ButtonAnimation on this object's Animation component.
 */
using UnityEngine;

public class ButtonAnimationPlay : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

    public void PlayButtonAnimation ()
    {
         gameObject.GetComponent<Animation>().Play("ButtonAnimation");
    }
	
}
