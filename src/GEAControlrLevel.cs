/*
 * Slides the pause-button group in and out, with m_BottomLeft_IsOn tracking whether it is shown;
 * ToggleBottomLeft flips the group and hideAllGUI only closes it.
 */
using UnityEngine;

public class GEAControlrLevel : MonoBehaviour {
	
	public GEAnim PauseButton;
	public GEAnim PauseButtons;
	
	bool m_BottomLeft_IsOn;
	
	AudioPlayer audioPlayer;
	
	// Use this for initialization
	void Awake () {
		audioPlayer = GetComponent<AudioPlayer>();
	}


	public void hideAllGUI()
	{
		if (m_BottomLeft_IsOn)
		{
			PauseButtons.MoveOut(eGUIMove.SelfAndChildren);
			m_BottomLeft_IsOn = false;
		}
	}
	
	public void ToggleBottomLeft()
	{
		// The flag flips first so the branch below acts on the new state; both branches play the
		// same panel_up sound.
		m_BottomLeft_IsOn = !m_BottomLeft_IsOn;
		
		if(m_BottomLeft_IsOn)
		{
			if(GameData.Sound_state)
				audioPlayer.panel_up.play_withoutGM(audioPlayer);
			PauseButtons.MoveIn(eGUIMove.SelfAndChildren);
		}
		else
		{
			if(GameData.Sound_state)
				audioPlayer.panel_up.play_withoutGM(audioPlayer);
			PauseButtons.MoveOut(eGUIMove.SelfAndChildren);
		}
	}
}
