/*
 * Builds a swipeable, paged grid of level buttons for every level with fewer than three stars,
 * followed by one extra button, and counts the stars still missing. snowPanelShow removes the
 * stored banner, loads the global data and, on the first opening only, calls addLevelSprite.
 * addLevelSprite lays the buttons out four to a row and three rows to a page, and adds a page-dot
 * object for each new page. Update sends input to MobileUpdate or DesktopUpdate by platform. Both
 * handlers drag btnPanel while the pointer is held and, on release, snap it to a whole page,
 * moving currentPage by at most one step and highlighting that page's dot. The layout and swipe
 * code share pages, currentPage and total.
 */
using UnityEngine;
using GameDataEditor;

public class PanelSnow : MonoBehaviour
{
    public GameObject GameMap;
    public GameObject snowLevel;
	/// <summary>
	/// Filled by snowPanelShow. addLevelSprite reads level_infos from it, so it can run only after
	/// a successful load. Element 0 of each entry is read as that level's star count.
	/// </summary>
	GameDataEditor.GDEglobal_dataData data;
    public UILabel snowNum;
    public GameObject shieldLayer;
    public GameObject btnPanel;
    public GameObject di;
    public GameObject snowMission;
    public AudioPlayer ap;
    /// <summary>
    /// Holds the pointer position from the previous frame and is reset after every drag step, so
    /// each step moves the panel only by that frame's pointer delta.
    /// </summary>
    Vector2 pressbeginPoint;
    Vector2 pressendPoint;
    /// <summary>
    /// The panel's world position at press time. On release, it is the reference for the whole drag
    /// distance.
    /// </summary>
    Vector2 beginPoint;
    /// <summary>
    /// Index of the last page, so the page count minus one. The dot loop on release looks for
    /// children named "di0" up to "di" plus this value; addLevelSprite creates them from "di1"
    /// upward.
    /// </summary>
    private int pages = 0;
    private int currentPage = 0;
    /// <summary>
    /// The sum of missing stars over the listed levels, plus 3 for the extra button. It stays 0
    /// only until the first build, which is what snowPanelShow checks.
    /// </summary>
    private int total = 0;
    /// <summary>
    /// Scales pointer pixels to panel world units. The release code divides by it to return to the
    /// units of min_x, max_x and the 480-wide page, so one page is 480 * 0.0025 = 1.2 world units.
    /// </summary>
    private const float diff = 0.0025f;
    /// <summary>
    /// min_x and max_x bound the panel's world x while dragging. They are also the ±240 swipe
    /// threshold, half a page, on release.
    /// </summary>
    private float min_x = -240f;
    private float max_x = 240f;
    GoogleMobileAdBanner banner;
    public void snowPanelShow()
    {
        // Only a banner whose id is stored in GameDataManager.banner_id is destroyed, and only if
        // GetBanner returns it.
        banner = GoogleMobileAd.GetBanner(GameDataManager.banner_id);
        if (banner != null)
        {
            GoogleMobileAd.DestroyBanner(GameDataManager.banner_id);
        }
        ap.button_click.play_withoutGM(ap);
        gameObject.SetActive(true);
        // On a failed load or lookup, the method returns with the panel already active but with
        // the shield unchanged and no buttons built.
        if (!GameDataEditor.GDEDataManager.Init("12Animal_data"))
        {
            Debug.Log("Status: Something went wrong. GDEDataManager was not initialized!");
            return;
        }
        if (!GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(GameDataEditor.GDEItemKeys.global_data_global_item, out data))
        {
            Debug.Log("Status: Something went wrong. Couldn't load Read Scene data!");
            return;
        }
        shieldLayer.SetActive(true);
        snowMission.SetActive(false);
        // The buttons are made at the first opening and kept for the later ones.
        if (total == 0) addLevelSprite();
    }
    public void CloseLayer()
    {
        ap.button_click.play_withoutGM(ap);
        gameObject.SetActive(false);
        shieldLayer.SetActive(false);
    }
    public void addLevelSprite()
    {
        // x is the column (0 to 3) and y is the row (0 to 2) within the page being filled.
        int length = data.level_infos.Count;
        int x = 0;
        int y = 0;

        for (int i = 0; i < length; ++i)
        {
            var node = data.level_infos[i];
            int starNum = node[0];
            // Three-star levels are skipped without using a grid slot. An entry below 0 still
            // passes this check but matches none of the sprite branches.
            if (starNum < 3)
            {

                GameObject level = Instantiate(
               snowLevel,
               new Vector2(480 * pages + (-1) * 165 + x * 105, 100 - y * 100),
                    snowLevel.transform.rotation) as GameObject;
                level.transform.parent = btnPanel.transform;
                level.gameObject.SetActive(true);
                // The position is set again as a local position after parenting, because the
                // Instantiate position is in world space and reparenting keeps the world position.
                // The page offset is 480 * pages, column 0 sits at -165 with columns 105 apart,
                // and rows run down from 100 by 100. For example, pages 1, x 2, y 1 gives (525,
                // 0).
                level.transform.localPosition = new Vector3(480 * pages + (-1) * 165 + x * 105, 100 - y * 100, 0);
                level.transform.localScale = new Vector3(1, 1, 1);
                // The name is the 1-based level number. The click handlers turn it back into a
                // level with int.Parse.
                level.name = (i + 1).ToString();
                level.transform.FindChild("Label").GetComponent<UILabel>().text = (i + 1).ToString();
                UISprite snow1 = level.transform.FindChild("snow1").GetComponent<UISprite>();
                UISprite snow2 = level.transform.FindChild("snow2").GetComponent<UISprite>();
                // One star shows snow1 alone, moved to local y -43. Two stars show both sprites,
                // and zero stars show neither.
                if (starNum == 1)
                {
                    snow1.gameObject.transform.localPosition = new Vector3(0, -43, 0);
                    snow1.gameObject.SetActive(true);
                    snow2.gameObject.SetActive(false);
                }
                else if (starNum == 2)
                {
                    snow1.gameObject.SetActive(true);
                    snow2.gameObject.SetActive(true);
                }
                else if (starNum == 0)
                {
                    snow1.gameObject.SetActive(false);
                    snow2.gameObject.SetActive(false);
                }
                x++;
                // Twelve buttons fill a page. Placing the twelfth moves x to 4 and wraps it, then
                // moves y to 3 and starts a new page with its dot at once. That page is never left
                // empty, because the extra button always follows.
                if (x > 3)
                {
                    x = 0;
                    ++y;
                }
                if (y > 2)
                {
                    x = 0;
                    y = 0;
                    //翻页
                    pages++;
                    // Each dot is parented to this panel and named "di" plus the new page index,
                    // which is the name the release code looks up.
                    GameObject level_di = Instantiate(di, new Vector2(-40 + 45*pages, -162), di.transform.rotation) as GameObject;
                    level_di.transform.parent = gameObject.transform;
                    level_di.name = "di" + pages.ToString();
                }
                // Adds the stars still missing for this level, for example 3 - 1 = 2 for a
                // one-star level.
                total += 3 - starNum;
            }
            
        }
        //add mission2 
        GameObject snow_level2 = Instantiate(
               snowLevel,
               new Vector2(480 * pages + (-1) * 165 + x * 105, 100 - y * 100),
                    snowLevel.transform.rotation) as GameObject;
        // The extra button takes the next free grid slot and is numbered length + 1. Both of its
        // snow sprites are hidden, and it adds 3 to total.
        snow_level2.transform.parent = btnPanel.transform;
        snow_level2.gameObject.SetActive(true);
        snow_level2.transform.localPosition = new Vector3(480 * pages + (-1) * 165 + x * 105, 100 - y * 100, 0);
        snow_level2.transform.localScale = new Vector3(1, 1, 1);
        total += 3;
        snow_level2.name = (length + 1).ToString();
        snow_level2.transform.FindChild("Label").GetComponent<UILabel>().text = (length + 1).ToString();
        UISprite  snow_level2_1 = snow_level2.transform.FindChild("snow1").GetComponent<UISprite>();
        UISprite snow_level2_2 = snow_level2.transform.FindChild("snow2").GetComponent<UISprite>();
            snow_level2_1.gameObject.SetActive(false);
            snow_level2_2.gameObject.SetActive(false);
        snowNum.text = total.ToString();
    }
    /// <summary>
    /// Parses this component's own object name as the level number. It then sets isGotoPlayPanel,
    /// which TargetManager consumes on its next check, slides PanelPlay in and raises the shield.
    /// </summary>
    public void buttonClicked()
    {
        Commondata.isGotoPlayPanel = true;
        Singleton<GameDataManager>.Instance.setLevelNumber(int.Parse(gameObject.name));
        GameObject uiroot = GameObject.Find("UI Root");
        GameObject panelPlay = uiroot.transform.Find("PanelPlay").gameObject;
        PanelPlay PP = panelPlay.GetComponent<PanelPlay>();
        PP.PlayMoveIn();
        shieldLayer.SetActive(true);
    }
    void Update()
    {

        // Input is ignored while time is stopped, so the pages cannot be dragged during a pause.
        if (Time.timeScale == 0f)
        {
            return;
        }

        // Platforms not listed here get no swipe handling.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.Android:
                MobileUpdate();
                break;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.OSXWebPlayer:
            case RuntimePlatform.WindowsWebPlayer:
            case RuntimePlatform.WindowsEditor:
                DesktopUpdate();
                break;
        }
    }
    //for mobile
    private void MobileUpdate()
    {
        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                pressbeginPoint = Input.GetTouch(0).position;
                beginPoint = new Vector2(btnPanel.transform.position.x, btnPanel.transform.position.y);
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                pressendPoint = Input.GetTouch(0).position;
                // The drag applies only while the panel's world x lies within min_x to max_x. Past
                // either bound, further moves are ignored until the release snap moves the panel.
                if (btnPanel.gameObject.transform.position.x >= min_x)
                {
                    if (btnPanel.gameObject.transform.position.x <= max_x)
                    {
                        // Moves the panel by this frame's finger delta only. For example, 40
                        // pixels moves it 0.1 world units.
                        btnPanel.transform.Translate((pressendPoint.x - pressbeginPoint.x) * diff, 0, 0);
                    }
                }
                pressbeginPoint = Input.GetTouch(0).position;
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                Debug.Log("TouchPhase.Ended");
                pressendPoint = new Vector2(btnPanel.transform.position.x, btnPanel.transform.position.y);
                // Converts the panel's total displacement since the press back to page units. For
                // example, a move of 0.75 world units gives dis 300.
                float dis = (pressendPoint.x - beginPoint.x) * 1 / diff;

                if (dis > 0)
                {

                    if (dis > max_x)
                    {
                        currentPage--;
                        if (currentPage < 0)
                        {
                            currentPage = 0;
                        }
                    }
                    // Snaps the panel to the current page, undoing the drag distance; currentPage is clamped to 0
                    // through pages.
                    btnPanel.transform.Translate((currentPage * 480 - dis) * diff, 0, 0);
                }
                else
                {
                    // From page 0 with the panel at x 0, a left drag giving dis -300 passes -240,
                    // so currentPage becomes 1. The Translate then moves the panel by (-480 + 300)
                    // * 0.0025 = -0.45, ending at -1.2, which is page 1.
                    if (dis < min_x)
                    {
                        currentPage++;
                        if (currentPage > pages)
                        {
                            currentPage = pages;
                        }
                    }
                    btnPanel.transform.Translate((-currentPage * 480 - dis) * diff, 0, 0);
                }

                // The current page's dot gets alpha 0.7 and every other dot gets alpha 1. Find
                // searches only direct children of this panel.
                for (int i = 0; i <= pages; i++)
                {
                    string name = "di" + i.ToString();
                    GameObject di =  transform.Find(name).gameObject;
                    if (i == currentPage)
                    {
                        di.gameObject.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 0.7f);
                    }
                    else
                    {
                        di.gameObject.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Mirrors MobileUpdate with the left mouse button: button down records the start, holding it
    /// drags, and release snaps the panel with the same page and dot logic.
    /// </summary>
    private void DesktopUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressbeginPoint = Input.mousePosition;
            beginPoint = new Vector2(btnPanel.transform.position.x, btnPanel.transform.position.y);
        }
        if (Input.GetMouseButton(0))
        {
            pressendPoint = Input.mousePosition;
            if (btnPanel.gameObject.transform.position.x >= min_x)
            {
                if (btnPanel.gameObject.transform.position.x <= max_x)
                {
                    btnPanel.transform.Translate((pressendPoint.x - pressbeginPoint.x) * diff, 0, 0);
                }
            }
            pressbeginPoint = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            pressendPoint = new Vector2(btnPanel.transform.position.x, btnPanel.transform.position.y);
            float dis = (pressendPoint.x - beginPoint.x) * 1 / diff;
            Debug.Log("dis = " + dis);
            if (dis > 0)
            {

                if (dis > max_x)
                {
                    currentPage--;
                    if (currentPage < 0)
                    {
                        currentPage = 0;
                    }
                }
                btnPanel.transform.Translate((currentPage * 480 - dis) * diff, 0, 0);
            }
            else
            {
                if (dis < min_x)
                {
                    currentPage++;
                    if (currentPage > pages)
                    {
                        currentPage = pages;
                    }
                }
                btnPanel.transform.Translate((-currentPage * 480 - dis) * diff, 0, 0);
            }

            for (int i = 0; i <= pages; i++)
            {
                string name = "di" + i.ToString();
                GameObject di = transform.Find(name).gameObject;
                if (i == currentPage)
                {
                    di.gameObject.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 0.7f);
                }
                else
                {
                    di.gameObject.GetComponent<UI2DSprite>().color = new Color(1f, 1f, 1f, 1f);
                }

            }
        }
    }
}
