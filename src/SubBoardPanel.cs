/*
 * Holds an overlay panel that sits on the edge between two boards, with its behaviour supplied by
 * a SubPanelDefinition and its durability choosing the skin. setType swaps the definition, running
 * the old definition's destroy hook before and the new one's create hook after building the skin
 * object. gotHit lets the definition react to a hit. It then either removes the skin and clears
 * the definition once durability drops below 1, or rebuilds the skin for the new durability.
 * Queries fall back to permissive defaults when no definition is set.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class SubBoardPanel {

	/// <summary>
	/// Two slots, both filled with null by the constructor; placement uses slot 0 when it is set,
	/// otherwise slot 1.
	/// </summary>
	public List<Board> masters = new List<Board>();
	public int durability;
	private SubPanelDefinition spndHidden;
	public SubPanelDefinition spnd{
		get{return spndHidden;}
		// Every assignment, including clearing to null, marks each present master board active and
		// tells the game manager the board changed.
		set{
			spndHidden = value;
			foreach(Board candidate in masters){
				if(candidate != null){
					candidate.isActive = true;
				}
			}
			JMFUtils.gm.notifyBoardHasChanged();
		}
	}

	public SubPanelType spt;
	
	private string panelPoolName{get{return "Panels";}}
	
	public GameObject subPanel;

	/// <summary>
	/// Pre-sizes masters so indexes 0 and 1 can be assigned directly.
	/// </summary>
	public SubBoardPanel (){
		masters.Add(null);
		masters.Add(null);
	}
	
	/// <summary>
	/// Changes durability and rebuilds the skin without running the create hook.
	/// </summary>
	public void setStrength(int strength){
		this.durability = strength;
		this.createPanels();
	}

	public void setType(System.Type newDefinition, int strength){
		setType(JMFUtils.gm.subPanelManager.GetComponent(newDefinition) as SubPanelDefinition, strength);
	}

	public void setType(SubPanelDefinition newDefinition, int strength){
		// Lets the old definition clean up before it is replaced.
		if(spnd != null){
			this.onPanelDestroy();
		}
		spnd = newDefinition;
		this.durability = strength;
		this.initPanels();
	}
	
	public void initPanels(){
		this.createPanels();
		this.onPanelCreate();
	}
	
	public void destroyPanels(){
		if(JMFUtils.isPooling){
			if(subPanel != null){
				PoolManager.Pools[this.panelPoolName].Despawn(this.subPanel.transform);
				subPanel = null;
			}
		}else{
			GameObject.Destroy(subPanel);
		}
	}
	
	public void createPanels(){
		// Removes the current skin before a new one is made for the current durability.
		this.destroyPanels();
		this.createSubPanel();
	}
	
	private void createSubPanel(){
		if(spnd.hasNoSkin)
			return;

		if(spnd.skin.Length > 0){
			if(JMFUtils.isPooling){
				// Skin index is durability minus 1, capped at the last skin: durability 1 picks
				// skin 0, durability 3 with two skins picks skin 1, and durability 0 gives Abs(-1)
				// = 1, also capped.
				subPanel = PoolManager.Pools[panelPoolName].Spawn(spnd.skin[ Mathf.Min(spnd.skin.Length - 1, Mathf.Abs(this.durability - 1)) ].transform).gameObject;
			}else{
				subPanel = GameObject.Instantiate(spnd.skin[ Mathf.Min(spnd.skin.Length - 1, Mathf.Abs(this.durability - 1)) ]) as GameObject;
			}
		}else{
			Debug.Log("No panel skin available. Have you forgotten to skin the panel script?");
		}
		
		if(subPanel != null){
			subPanel.transform.parent = JMFUtils.gm.gameObject.transform;
			
			switch(JMFUtils.gm.boardType){
			case BoardType.Square:
				JMFUtils.autoScale(this.subPanel);
				break;
			case BoardType.Hexagon:
				JMFUtils.autoScaleRatio(subPanel, 0.6f);
				break;
			}
			
			switch(spt){
			case SubPanelType.Horizontal:
				// Half a cell up from slot 0, or half a cell down from slot 1, puts the panel on
				// the edge the two boards share. The 90 degree rotation turns it horizontal.
				if(masters[0] != null){
					subPanel.transform.position = masters[0].position + new Vector3(0, JMFUtils.gm.size/2, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}else{
					subPanel.transform.position = masters[1].position + new Vector3(0, -JMFUtils.gm.size/2, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}
				subPanel.transform.eulerAngles = new Vector3(0,0,90);
				break;
			case SubPanelType.Vertical:
				if(masters[0] != null){
					subPanel.transform.position = masters[0].position + new Vector3(JMFUtils.gm.size/2, 0, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}else if(masters[1] != null){
					subPanel.transform.position = masters[1].position + new Vector3(-JMFUtils.gm.size/2, 0, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}
				subPanel.transform.eulerAngles = Vector3.zero;
				break;
			case SubPanelType.TLBR:
				// Offsets of 0.45 and 0.25 of the cell size plus a -30 degree tilt place the panel
				// on the diagonal edge beside the present master.
				if(masters[0] != null){
					subPanel.transform.position = masters[0].position + new Vector3(JMFUtils.gm.size * 0.45f, -JMFUtils.gm.size*0.25f, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}else{
					subPanel.transform.position = masters[1].position + new Vector3(-JMFUtils.gm.size * 0.45f, JMFUtils.gm.size*0.25f, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}
				subPanel.transform.eulerAngles = new Vector3(0,0,-30);
				break;
			case SubPanelType.TRBL:
				if(masters[0] != null){
					subPanel.transform.position = masters[0].position + new Vector3(JMFUtils.gm.size * 0.45f, JMFUtils.gm.size*0.25f, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}else{
					subPanel.transform.position = masters[1].position + new Vector3(-JMFUtils.gm.size * 0.45f, -JMFUtils.gm.size*0.25f, 2 + JMFUtils.gm.size + this.subPanel.transform.localPosition.z);
				}
				subPanel.transform.eulerAngles = new Vector3(0,0,30);
				break;
			}
		}
	}
	
	public bool gotHit(){

		if(spnd == null)
			return false;

		// The base definition decrements durability and returns true. False means the hit had no
		// effect, and nothing is rebuilt.
		bool retval = spnd.gotHit(this);

		if(retval){
			// Example: durability 1 hit down to 0 removes the skin and clears the definition,
			// which through the setter reactivates the masters.
			if(durability < 1){
				destroyPanels();
				spnd = null;
			}else{
				createPanels();
			}
		}

		return retval;
	}
	
	public void onPanelDestroy(){
		if(spnd != null){
			spnd.onPanelDestroy(this);
		}
	}
	
	public void onPanelCreate(){
		if(spnd != null){
			spnd.onPanelCreate(this);
		}
	}
	
	/// <summary>
	/// Without a definition the cell acts plain: gravity, matching and switching allowed, and it is
	/// not solid.
	/// </summary>
	public bool allowsGravity(){
		if(spnd != null){
			return spnd.allowsGravity(this);
		}
		return true;
	}
	
	public bool isMatchable(){
		if(spnd != null){
			return spnd.isMatchable(this);
		}
		return true;
	}
	
	public bool isSwitchable(){
		if(spnd != null){
			return spnd.isSwitchable(this);
		}
		return true;
	}
	
	public bool isSolid(){
		if(spnd != null){
			return spnd.isSolid(this);
		}
		return false;
	}
}
