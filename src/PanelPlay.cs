/*
 * Level start panel. setPanelLevelNum shows the selected level number and its stars. PlayMoveIn
 * and PlayMoveOut run the background and Facebook-bar animations. PlayGame loads the scene named
 * after the level number after 0.2 s, so the click sound can start first. PanelManager calls
 * setPanelLevelNum and then PlayMoveIn when it reopens this panel.
 */
using System.Collections;
using UnityEngine;

public class PanelPlay : MonoBehaviour {

    public AudioPlayer audioPlayer;
	
    public UILabel LevelNumber;
    
    public GameObject shieldLayer;
    
	public GameObject bg2;
	
	public GameObject bg;
	
	public GameObject bgFaceBookBar;
		
	public GameObject FBook;
	public GameObject FRank;
	
	public GameObject stars_1;
	public GameObject stars_2;
	public GameObject stars_3;
	
	void Start () {
	
	}

	public void setPanelLevelNum(){
		LevelNumber.text = Singleton<GameDataManager>.Instance.getLevelNumber().ToString();
		setPlayPanelStars ();
	}

	public void PlayGame(){
		
		playButtonClickEffect();
		StartCoroutine("loadLevel");
	}

	IEnumerator loadLevel(){
		yield return new WaitForSeconds(0.2f);
		string levelName = Singleton<GameDataManager>.Instance.getLevelNumber().ToString();
		// The scene name is the level number as text, so level 12 loads the scene "12", which must
		// be in the build.
		Application.LoadLevel(levelName);
	}

   void playButtonClickEffect(){
       audioPlayer.button_click.play_withoutGM(audioPlayer);
   }
	
	
	public void CLoseLayer()
	{
		// Clearing this flag stops PanelManager.Start from reopening the play panel on the next
		// map load.
		Commondata.isGotoPlayPanel = false;
		playButtonClickEffect ();
		PlayMoveOut();
	}
	
	public void PlayMoveIn()
	{
		bg2.GetComponent<Animation>().Play("playMoveIn");
		bg.SetActive(true);
		bgFaceBookBar.GetComponent<Animation>().Play("playFaceBookBarMoveIn");
		this.gameObject.SetActive(true);
	}
	
	public void PlayMoveOut()
	{		
		bg2.GetComponent<Animation>().Play("playMoveOut");
		bgFaceBookBar.GetComponent<Animation>().Play("playFaceBookBarMoveOut");
		// bg is hidden only after 0.2 s so the move-out clips can play; this panel's own object
		// stays active.
		StartCoroutine("waitMoveOut");
		
	}	
	IEnumerator waitMoveOut()
	{
		yield return new WaitForSeconds(0.2f);
		bg.SetActive(false);
	}


	public void setPlayPanelStars() {
		int lvIndex = Singleton<GameDataManager>.Instance.getLevelNumber();
		int stars = Singleton<GameDataManager>.Instance.getLevelStars (lvIndex);
		// Uses the same star mapping as MapStarsControl; counts outside 0 to 3 leave the icons
		// unchanged.
		switch (stars) {
		case 0:
			stars_1.SetActive(false);
			stars_2.SetActive(false);
			stars_3.SetActive(false);
			break;
			
		case 1:
			stars_1.SetActive(true);
			stars_2.SetActive(false);
			stars_3.SetActive(false);
			break;
			
		case 2:
			stars_1.SetActive(true);
			stars_2.SetActive(true);
			stars_3.SetActive(false);
			break;
			
		case 3:
			stars_1.SetActive(true);
			stars_2.SetActive(true);
			stars_3.SetActive(true);
			break;
			
		default:
			break;
		}
	}
}
