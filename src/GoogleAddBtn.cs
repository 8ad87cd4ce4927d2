/*
 * Places a native plus button over this object's on-screen position and lets other code show or
 * hide it; the button is hidden when the object is destroyed.
 */
using UnityEngine;

public class GoogleAddBtn : MonoBehaviour {

	private AN_PlusButton PlusButton;
	private string PlusUrl = GameData.googleShareUrl;
	// Use this for initialization
	void Start () {
        Vector3 pos = UICamera.mainCamera.WorldToScreenPoint(gameObject.transform.position);
        PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.SIZE_TALL, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
        // Unity screen points count Y from the bottom, so Y is flipped, e.g. y 100 on a 1920-high
        // screen becomes 1820.
        PlusButton.SetPosition((int)pos.x, Screen.height - (int)pos.y);
		
        PlusButton.ButtonClicked += ButtonClicked;
		
	}

		void OnDestroy()  {
            if (PlusButton != null)
            {
                PlusButton.Hide();
            }
	}
	
	
	public void HideButton() {
		if (PlusButton != null) {
			PlusButton.Hide ();
		}
	}
	
	public void ShowButton() {
		if (PlusButton != null) {
			PlusButton.Show ();
		}
	}
	
	public void ButtonClicked() {
		
	}


}
