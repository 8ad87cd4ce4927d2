/*
 * Runs a boss that covers several board cells and shares one health pool. onGameStart fills
 * current_blood from the winning conditions, and onPanelCreate registers each boss cell in
 * wc.bossPanelList. Every match hit or splash hit then takes one point off that pool. The
 * remaining health picks which boss pose is shown, lowers the durability of all registered cells
 * at two thresholds, destroys them at zero and updates the blood bar.
 */
using UnityEngine;
using PathologicalGames;

[AddComponentMenu("JMF/Panels/BossPanel")]
public class BossPanel : PanelDefinition
{
	public WinningConditions wc;

	/// <summary>
	/// Health shared by every cell that uses this definition; it is meaningful only after
	/// onGameStart has copied wc.totalbloodcount into it.
	/// </summary>
	int current_blood;

	public GameObject BossEffect;
	public GameObject BossDeadEffect;
	GameManager gm
	{
		get
		{
			return JMFUtils.gm;
		}
	}
	
	public override void onGameStart(Board board)
	{	
		current_blood = wc.totalbloodcount;
	}

	public override void onPanelCreate(BoardPanel bp)
	{
		// The check keeps a cell that is created again from being counted twice in the stage loop.
		if(!wc.bossPanelList.Contains(bp))
		{
			wc.bossPanelList.Add(bp);
		}
	}
	
	//can this panel get hit by match?
	public override bool gotHit(BoardPanel bp)
	{
		// Health is clamped at zero, so hits after the boss falls keep the bar at 0.
		current_blood--;
		if(current_blood < 0)
			current_blood =0;
				
		float bloodValue = 0f;		
		bool swimStage = false;
		bool deadStage = false;
		// The thresholds use integer division: with totalbloodcount 30, health from 20 down to 10
		// shows the swim pose and 9 or less shows the dead pose; above 20 no pose is changed.
		if(current_blood<= ((wc.totalbloodcount*2)/3) && current_blood >= wc.totalbloodcount/3)
		{	
			wc.BossIdleStatus.SetActive(false);
			wc.BossSwim.SetActive(true);
			wc.BossDead.SetActive(false);			
			swimStage = true;
		}
		else if(current_blood <= wc.totalbloodcount/3)
		{	
			wc.BossIdleStatus.SetActive(false);
			wc.BossSwim.SetActive(false);
			wc.BossDead.SetActive(true);
			deadStage = true;
		}
					
		foreach(BoardPanel panel in wc.bossPanelList)
		{			
			// Cells at durability 3 lose one when health first enters the swim band, and cells at
			// 2 lose one in the dead band. At zero health every cell is set to 0. Because the
			// durability has already moved on, later hits in the same band leave it alone.
			if( (panel.durability==3&&swimStage) || (panel.durability==2&&deadStage) || (current_blood==0&&deadStage))
			{
				if(current_blood <= 0)
					panel.durability = 0;
				else
					panel.durability --;
				if(panel.durability <= 0)
				{						
					panel.ForceDestryPanels();
						
					if(JMFUtils.isPooling)
					{
						PoolManager.Pools["Particles"].Spawn(BossDeadEffect.transform, wc.BossPanelobj.transform.position, Quaternion.identity);
					}
					else
						Instantiate(BossDeadEffect,wc.BossPanelobj.transform.position,Quaternion.identity);
					// The first destroyed cell hides the boss object, so the dead flag, the flyup
					// and the counter increment run only once however many cells fall.
					if(wc.BossPanelobj.activeSelf)
					{
						wc.BossPanelobj.SetActive(false);
						wc.BloodBarobj.SetActive(false);
						wc.isBossDead =true;
						gm.PieceFlyup(5,wc.BossPanelobj.transform.position,-1);	
						gm.gum.typeCurrentCount++;
					}
				}
			}
			
		}
		
		// Fraction of health left for the bar; for example, 15 of 30 gives 0.5.
		bloodValue = ((float)current_blood/wc.totalbloodcount);
		wc.BloodBarobj.GetComponent<BloodBar1>().current_count = current_blood.ToString();
		wc.BloodBarobj.GetComponent<BloodBar1>().bloodValue = bloodValue;
		wc.BloodBarobj.GetComponent<BloodBar1>().setBoolBarStatus();
		
		playAudioVisuals(bp);
		return true;
	}

	/// <summary>
	/// Same damage, stage and bar logic as gotHit, so a splash hit counts exactly like a match hit.
	/// </summary>
	public override bool splashDamage(BoardPanel bp)
	{
		current_blood--;
		if(current_blood < 0)
			current_blood =0;
				
		float bloodValue = 0f;		
		bool swimStage = false;
		bool deadStage = false;
		if(current_blood<= ((wc.totalbloodcount*2)/3) && current_blood >= wc.totalbloodcount/3)
		{	
			wc.BossIdleStatus.SetActive(false);
			wc.BossSwim.SetActive(true);
			wc.BossDead.SetActive(false);			
			swimStage = true;
		}
		else if(current_blood <= wc.totalbloodcount/3)
		{	
			wc.BossIdleStatus.SetActive(false);
			wc.BossSwim.SetActive(false);
			wc.BossDead.SetActive(true);
			deadStage = true;
		}
					
		foreach(BoardPanel panel in wc.bossPanelList)
		{			
			if( (panel.durability==3&&swimStage) || (panel.durability==2&&deadStage) || (current_blood==0&&deadStage))
			{
				if(current_blood <= 0)
					panel.durability = 0;
				else
					panel.durability --;
				if(panel.durability <= 0)
				{											
					panel.ForceDestryPanels();
						
					if(JMFUtils.isPooling)
						PoolManager.Pools["Particles"].Spawn(BossDeadEffect.transform, wc.BossPanelobj.transform.position, Quaternion.identity);
					else
						Instantiate(BossDeadEffect,wc.BossPanelobj.transform.position,Quaternion.identity);
					if(wc.BossPanelobj.activeSelf)
					{
						wc.BloodBarobj.SetActive(false);	
						wc.BossPanelobj.SetActive(false);
						wc.isBossDead = true;
						gm.PieceFlyup(5,wc.BossPanelobj.transform.position,-1);	
						gm.gum.typeCurrentCount++;
					}
				}
			}
			
		}
		
		bloodValue = ((float)current_blood/wc.totalbloodcount);
		wc.BloodBarobj.GetComponent<BloodBar1>().current_count = current_blood.ToString();
		wc.BloodBarobj.GetComponent<BloodBar1>().bloodValue = bloodValue;
		wc.BloodBarobj.GetComponent<BloodBar1>().setBoolBarStatus();
		
		playAudioVisuals(bp);
		return true;
	}

	public override bool allowsGravity(BoardPanel bp)
	{
		return false;
	}

	public override bool isMatchable(BoardPanel bp)
	{
		return false;
	}

	public override bool isSwitchable(BoardPanel bp)
	{
		return false;
	}

	public override bool isDestructible(BoardPanel bp)
	{
		return false;
	}

	public override bool isStealable(BoardPanel bp)
	{
		return false;
	}

	public override bool isFillable(BoardPanel bp)
	{
		return false;
	}

	public override bool isSolid(BoardPanel bp)
	{
		return true;
	}
	
	//audio visuals
	public override void playAudioVisuals(BoardPanel bp)
	{
		bp.master.gm.audioScript.game_bearHit.play();
	
		if(JMFUtils.isPooling)
		{
			PoolManager.Pools["Particles"].Spawn(BossEffect.transform, wc.BossPanelobj.transform.position, Quaternion.identity);
		}
		else
			Instantiate(BossEffect,wc.BossPanelobj.transform.position,Quaternion.identity);
		
	}
}
