/*
 * Shows the player's avatar and falls back to DogTexture. Every sixth frame while
 * GameData.hasDrawImage is false, it asks Facebook for the profile picture once per login. It then
 * builds a sprite from the received picture or, failing that, from the Google Play icon, and sets
 * hasDrawImage to stop polling. Being logged out of both services clears the flag.
 */
using UnityEngine;

public class DrawImage : MonoBehaviour {
	
	public SpriteRenderer rawPicTexture;
	private bool IsGetPic=false;
	private Texture2D myPictrue;
	public Sprite DogTexture;

	private Rect rect ;
	private Vector2 pivot;
	private Vector3 scale;

	void Start () {
		rect =DogTexture.rect;
		pivot = new Vector2 (0.5f, 0.5f);
		rawPicTexture.sprite = DogTexture;
		// Kept once so that each resize in Update is relative to the starting scale rather than
		// compounded.
		scale=rawPicTexture.transform.localScale;

	}

	void Update () {
		if (!FB.IsLoggedIn&&GooglePlayConnection.State!=GPConnectionState.STATE_CONNECTED){
			GameData.hasDrawImage=false;
		}
		if (!GameData.hasDrawImage&&Time.frameCount%6==0){
			
			if (FB.IsLoggedIn&&!IsGetPic){
				
				FacebookMainWrapper.instance.getMyProfilePicture();
				IsGetPic=true;
				
			} else if (!FB.IsLoggedIn&&IsGetPic){
				rawPicTexture.sprite = DogTexture;
				IsGetPic=false;
			}
			if (FB.IsLoggedIn&&FB.IsInitialized&&WRPSampleListener.instance.MyProfilePic!=null){
				myPictrue=WRPSampleListener.instance.MyProfilePic;
				rect = new Rect (0, 0, myPictrue.width,myPictrue.height);
				
				rawPicTexture.sprite =Sprite.Create(myPictrue,rect,pivot,100);
				// At 100 pixels per unit, a 200-pixel picture is 2 units wide; multiplied by
				// 61*scale.x/200 it spans 0.61*scale.x, so every picture shows at the same size.
				rawPicTexture.transform.localScale=new Vector3(61*scale.x/rect.width,61*scale.y/rect.height,1f);
				GameData.hasDrawImage=true;				
				
			} else if (GooglePlayConnection.State==GPConnectionState.STATE_CONNECTED) {
				GooglePlayerTemplate p = SA_Singleton<GooglePlayManager>.Instance.player;
				if (p.hasIconImage) {
					myPictrue=p.icon;
					rect = new Rect (0, 0, myPictrue.width,myPictrue.height);
					rawPicTexture.sprite =Sprite.Create(myPictrue,rect,pivot,100); 
					rawPicTexture.transform.localScale=new Vector3(61*scale.x/rect.width,61*scale.y/rect.height,1f);
					GameData.hasDrawImage=true;
				} else {
					rawPicTexture.sprite =DogTexture;
				}
			}else 
			{
				GameData.hasDrawImage=false;			
			}
		}
	}
}
