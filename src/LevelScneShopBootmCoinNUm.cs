/*
 * Caches this object's UILabel in Start.
 */
using UnityEngine;

public class LevelScneShopBootmCoinNUm : MonoBehaviour
{
    private UILabel label;

	void Start ()
	{
	    label = gameObject.GetComponent<UILabel>();
	}
}
