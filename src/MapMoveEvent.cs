/*
 * Scrolls the level map vertically. Start reads the player's current level number from
 * GameDataManager and places this object so the matching level marker under map lines up. Update
 * then sends each frame to touch or mouse dragging, depending on the platform. Both drag paths
 * share pressbeginPoint and pressendPoint, move the object by the pointer's vertical travel times
 * 0.002, and pull it back into the world-space band from min_y to max_y. Nothing moves while
 * Time.timeScale is zero.
 */
using UnityEngine;

public class MapMoveEvent : MonoBehaviour {

	private Vector2 pressbeginPoint;
	private Vector2 pressendPoint;
	public GameObject map;
	
	/// <summary>
	/// World-space Y limits for this object; a drag that ends outside them snaps back to the nearer
	/// limit.
	/// </summary>
	private float min_y=-43.9f;
	private float max_y=1.9f;
	
	int current_levelnum = 1;

	void Start () {

		current_levelnum = Singleton<GameDataManager>.Instance.getCurrentLevelNum ();

		initMapPosition ();
	}

	private void initMapPosition()
	{
		// A level of 0 or below skips placement, so the object keeps its scene position. The
		// marker child must be named with the plain level number, e.g. "12".
		if (current_levelnum > 0) {
			GameObject levelMarker=map.transform.Find (current_levelnum.ToString()).gameObject;
			// Local Y becomes the marker's negated local Y, held between -5600 and 0. A marker at
			// local y 300 gives -300, one at y -50 gives 0, and one at y 6000 gives -5600.
			if(-levelMarker.transform.localPosition.y>=0)
			{
				this.transform.localPosition=new Vector3(this.transform.localPosition.x,0,this.transform.localPosition.z);
			}
			else if(-levelMarker.transform.localPosition.y<=-5600)
			{
				this.transform.localPosition=new Vector3(this.transform.localPosition.x,-5600,this.transform.localPosition.z);
			}
			else
			{
				this.transform.localPosition=new Vector3(this.transform.localPosition.x,-levelMarker.transform.localPosition.y,this.transform.localPosition.z);
			}
		}
	}

	void Update () {

		// While the game is paused, all map input is ignored.
		if (Time.timeScale == 0) {
			return;
		}

		// Platforms not listed here get no input handling at all.
		switch (Application.platform) {
		case RuntimePlatform.Android:
		case RuntimePlatform.IPhonePlayer:
			MobileUpdate();
			break;
		case RuntimePlatform.WindowsWebPlayer:
		case RuntimePlatform.WindowsEditor:
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.OSXEditor:
			DesktopUpdate();
			break;
		}
	}

	private void MobileUpdate()
	{
		// Only the first touch is read; extra fingers are ignored.
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				pressbeginPoint = Input.GetTouch (0).position;
			}
		}
		
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {			
				pressendPoint = Input.GetTouch (0).position;
				// Movement is applied only while the current world Y is inside min_y..max_y. Once
				// a drag carries the object past a limit, further moves are dropped until release
				// snaps it back.
				if(gameObject.transform.position.y>=min_y)
				{
					if(gameObject.transform.position.y<=max_y)
					{
						transform.Translate(0,(pressendPoint.y-pressbeginPoint.y)* 0.002f,0);
					}
				}			
				// The start point is reset after every Moved frame, so each Translate uses only
				// that frame's finger delta. A 50-pixel upward move gives 0.1 units.
				pressbeginPoint=Input.GetTouch(0).position;
			}
		}
		
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Ended) {
						
				pressendPoint = Input.GetTouch (0).position;
				// Release pulls an overshoot back to the nearest limit.
				if(gameObject.transform.position.y<min_y)
				{
					gameObject.transform.position=new Vector3(gameObject.transform.position.x,min_y,gameObject.transform.position.z);
				}
				else if(gameObject.transform.position.y>max_y)
				{
					gameObject.transform.position=new Vector3(gameObject.transform.position.x,max_y,gameObject.transform.position.z);
				}			
			}
		}
	}
	
	private void DesktopUpdate()
	{
		// On desktop the map moves once, on button release, by the whole drag distance: a
		// 500-pixel drag moves it 1 unit. The bounds are checked only after that move.
		if (Input.GetMouseButtonDown (0)) 
		{
			pressbeginPoint = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) 
		{
			pressendPoint = Input.mousePosition;
			transform.Translate(0,(pressendPoint.y-pressbeginPoint.y)* 0.002f,0);
			pressbeginPoint = Input.mousePosition;
			//当地图滑动超出范围时拉回
			if(gameObject.transform.position.y>max_y)
			{
				gameObject.transform.position=new Vector3(gameObject.transform.position.x,max_y,gameObject.transform.position.z);
			}
			else if(gameObject.transform.position.y<min_y)
			{
				gameObject.transform.position=new Vector3(gameObject.transform.position.x,min_y,gameObject.transform.position.z);
			}
		}
	}

	public void openUrl(){
		Application.OpenURL("http://192.168.1.202/");
	}

}
