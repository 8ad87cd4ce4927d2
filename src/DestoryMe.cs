/*
 * Destroys its own GameObject after destroytime seconds, where an unset zero becomes three.
 */
using UnityEngine;

public class DestoryMe : MonoBehaviour {
    public float destroytime;
    // Use this for initialization
	void Start () {
	    if(destroytime==0){
            destroytime = 3;    
        }
        Invoke("doDestroy", destroytime);
    
	}
	
	void doDestroy ()
	{
        Destroy(this.gameObject);
	}
}
