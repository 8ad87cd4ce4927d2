/*
 * Level button handler: it parses the object's name as the level number, sets it and the
 * isGotoPlayPanel flag, updates PanelPlay's level number, slides PanelPlay in and raises the
 * shield.
 */
using UnityEngine;

public class SnowLevelButtonSprite : MonoBehaviour {

    public GameObject shieldLayer;

    public void snowLevelBtnClk()
    {
        Commondata.isGotoPlayPanel = true;
        // The object's name must parse as an integer.
        Singleton<GameDataManager>.Instance.setLevelNumber(int.Parse(gameObject.name));
        GameObject uiroot = GameObject.Find("UI Root");
        GameObject panelPlay = uiroot.transform.Find("PanelPlay").gameObject;
        PanelPlay PP = panelPlay.GetComponent<PanelPlay>();
        PP.setPanelLevelNum();
        PP.PlayMoveIn();
        shieldLayer.SetActive(true);
    }

}
