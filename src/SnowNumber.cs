/*
 * Start sets the attached UILabel to the stored "SnowTotalNumber", or 0 if unset. The label is
 * filled only once.
 */
using UnityEngine;

public class SnowNumber : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<UILabel>().text=getSnowNumber().ToString();
      
    }

   public int getSnowNumber()
    {
        return PlayerPrefs.GetInt("SnowTotalNumber", 0);
    }
}
