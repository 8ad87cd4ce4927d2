/*
 * Shows the win and lose dialogs and hides the pause panel, using the GameUIManager and
 * AudioPlayer found on the same GameObject in Awake; panel sounds play only when
 * GameData.Sound_state is on.
 */
using UnityEngine;
using System.Collections;

public class GEAControlr : MonoBehaviour {

	[Space(20)]
	public GEAnim DialogWin;
	public GEAnim[] Star_on;
	public ParticleSystem[] star_par;
	public GEAnim DialogLose;

	GameUIManager	gum;
	AudioPlayer audioPlayer;
	public GameObject PanelBG;
	bool m_BottomLeft_IsOn;
	
	// Use this for initialization
	void Awake () {
		gum = GetComponent<GameUIManager> ();
		audioPlayer = GetComponent<AudioPlayer>();
	}

	public void hideAllGUI()
	{
		if (m_BottomLeft_IsOn)
		{
			if(GameData.Sound_state)
				audioPlayer.panel_down.play_withoutGM(audioPlayer);
			
			// Time is reset only when fully stopped, so any other slowed time scale is left as it
			// is.
			if(Time.timeScale == 0)
				Time.timeScale = 1;
			
			PanelBG.SetActive(false);
			gum.changePauseButtons();
			m_BottomLeft_IsOn = false;
		}
	}
	
	public void showWinDialog(int star)
	{
		DialogWin.MoveIn();
		DialogWin.ResetAllChildren();
		if(GameData.Sound_state)
			audioPlayer.panel_up.play_withoutGM(audioPlayer);
		
		
		// star must not exceed the lengths of star_par and Star_on; for star 3, the star sounds
		// fire at 0.5, 1.0 and 1.5 seconds.
		for(int i=0;i<star;i++)
		{
			star_par[i].Play();
			Star_on[i].MoveIn();
			gum.showWhiteBG(i);
			
			StartCoroutine(playStarMuisc(i));
			
			
		}
	}
	
	
	IEnumerator playStarMuisc(int starIndex)
	{
		yield return new WaitForSeconds(0.5f + starIndex*0.5f);

		Debug.Log("transitionsStar");
		audioPlayer.transitionsStar.play_withoutGM(audioPlayer);
	}

	public void showLoseDialog()
	{
		if(GameData.Sound_state)
			audioPlayer.panel_up.play_withoutGM(audioPlayer);
		DialogLose.MoveIn();
	}

}
