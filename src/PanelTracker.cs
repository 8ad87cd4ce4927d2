/*
 * Makes a board cell clickable: on enable it ensures a BoxCollider exists and scales the object to
 * the board type. Clicks report the cell coordinates held in arrayRef.
 */
using UnityEngine;

public class PanelTracker : MonoBehaviour {

	[HideInInspector]
	public int[] arrayRef = new int[2];
	private int x{get{return arrayRef[0];}}
	private int y{get{return arrayRef[1];}}
	
	[HideInInspector]
	public GameManager gm{get{return JMFUtils.gm; }}

	void OnEnable(){

		BoxCollider collider = gameObject.GetComponent<BoxCollider>();
		if (collider == null) collider = gameObject.AddComponent<BoxCollider>();

		switch(gm.boardType){
		case BoardType.Square:
		default:
			JMFUtils.autoScale(this.gameObject);
			break;
		case BoardType.Hexagon:
			JMFUtils.autoScaleHexagon(this.gameObject);
			break;
		}

		collider.center = new Vector3(0,0, 10 + gm.size);
   	}

	void OnMouseUpAsButton(){
		// Unity fires this only when press and release both land on this collider.
		JMFRelay.onPanelClick(x, y);
	}
}
