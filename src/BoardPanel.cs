using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The panel of a cell as layers (pi, bottom first); the top layer gives the rules (pnd) and strength
/// (durability). defaultPanel is the cell's own object (with the PanelTracker that takes taps); backPanel
/// and frontPanel show the bottom and top layers.
/// </summary>
public class BoardPanel {
	public Board master;
	public List<PanelInfo> pi = new List<PanelInfo>();
	public GameObject defaultPanel;
	public GameObject backPanel;
	public GameObject frontPanel;

	public BoardPanel(Board master, PanelDefinition pnd, int strength) {
		this.master = master;
		defaultPanel = new GameObject("Panel " + master.arrayRef[0] + "," + master.arrayRef[1]);
		defaultPanel.transform.parent = master.gm.transform;
		defaultPanel.transform.localPosition = master.localPos;
		defaultPanel.AddComponent<PanelTracker>().arrayRef = new int[] { master.arrayRef[0], master.arrayRef[1] };
		addType(pnd, strength);
	}

	PanelInfo top {
		get { return pi[pi.Count - 1]; }
	}
	public PanelDefinition pnd {
		get { return top.pnd; }
	}
	public int durability {
		get { return top.durability; }
		set { top.durability = value; }
	}

	/// <summary>Replaces every layer with one (no destroy hooks: the old kind is not broken, e.g. a monster moving on).</summary>
	public void setType(PanelDefinition pnd, int strength) {
		pi.Clear();
		addType(pnd, strength);
	}
	/// <summary>Puts a layer on top.</summary>
	public void addType(PanelDefinition pnd, int strength) {
		pi.Add(new PanelInfo(pnd, strength));
		changed();
		pnd.onPanelCreate(this);
	}
	public void setStrength(int strength) {
		durability = strength;
		changed();
	}
	/// <summary>Breaks the top layer (onPanelDestroy); a cell left without layers becomes panelTypes[0].</summary>
	public void ForceDestryPanels() {
		removeLayer(top);
	}

	/// <summary>A hit on the top layer: gotHit when src is null (match or power on this cell), else splash damage
	/// from src's piece. A layer brought below 1 is broken, except the basic panel.</summary>
	public bool hit(Board src) {
		PanelInfo layer = top;
		PanelDefinition def = layer.pnd;
		bool taken = src == null ? def.gotHit(this) : src.isFilled ? def.splashDamage(this, src) : def.splashDamage(this);
		if (taken && pi.Contains(layer) && layer.durability < 1 && !(def is BasicPanel))
			removeLayer(layer);
		else if (taken)
			changed();
		return taken;
	}

	void removeLayer(PanelInfo layer) {
		pi.Remove(layer);
		layer.pnd.onPanelDestroy(this);
		if (pi.Count == 0)
			pi.Add(new PanelInfo(master.gm.panelTypes[0], 0));
		changed();
	}

	/// <summary>Shows the layers again; a cell that can no longer hold a piece loses it.</summary>
	void changed() {
		if (backPanel != null)
			Object.Destroy(backPanel);
		if (frontPanel != null)
			Object.Destroy(frontPanel);
		backPanel = skinOf(pi[0]);
		frontPanel = pi.Count > 1 ? skinOf(top) : null;
		if (master.isFilled && !pnd.isFillable(this))
			master.piece.removePiece();
		master.gm.notifyBoardHasChanged();
	}

	GameObject skinOf(PanelInfo layer) {
		PanelDefinition def = layer.pnd;
		if (def.hasNoSkin || def.skin.Length == 0)
			return null;
		GameObject g = Object.Instantiate(def.skin[System.Math.Min(def.skin.Length - 1, System.Math.Max(0, layer.durability - 1))]);
		g.transform.parent = defaultPanel.transform;
		g.transform.localPosition = Vector3.zero;
		return g;
	}
}
