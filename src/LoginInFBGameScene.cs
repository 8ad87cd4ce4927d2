/*
 * On click, starts Facebook setup and grants 1800 coins only the first time, as tracked by the
 * saved first_login_fb flag.
 */
using UnityEngine;
using Facebook;

public class LoginInFBGameScene : MonoBehaviour
{

		public void ClickFb ()
		{
				int login_state = PlayerPrefs.GetInt ("first_login_fb");
				FacebookMainWrapper.instance.initFacebook ();
				if (login_state == 0) {
						Singleton<GameDataManager>.Instance.addConin_Count (1800);
						PlayerPrefs.SetInt ("first_login_fb", 1);
				}
		}
}
