/*
 * Shows 0 to 3 star icons on a map level marker, once at Start. The level number is the parent
 * object's name, which must parse as an integer. Levels below the player's current level show
 * their saved star count; the current level and later levels show no stars.
 */
using UnityEngine;

public class MapStarsControl : MonoBehaviour
{
		public GameObject stars_1;
		public GameObject stars_2;
		public GameObject stars_3;

		void Start ()
		{
				ShowStar ();
		}

		private void ShowStar ()
		{
				int currentLevelNum = int.Parse (this.gameObject.transform.parent.name);
				
				int currentPass = Singleton<GameDataManager>.Instance.getCurrentLevelNum ();

				// A level counts as completed only when its number is less than the current level.
				// Star counts outside 0 to 3 leave the icons as the scene set them.
				if (currentPass > currentLevelNum) {
						int stars = Singleton<GameDataManager>.Instance.getLevelStars (currentLevelNum);
				switch (stars) {
						case 0:
								stars_1.SetActive (false);
								stars_2.SetActive (false);
								stars_3.SetActive (false);
								break;

						case 1:
								stars_1.SetActive (true);
								stars_2.SetActive (false);
								stars_3.SetActive (false);
								break;

						case 2:
								stars_1.SetActive (true);
								stars_2.SetActive (true);
								stars_3.SetActive (false);
								break;

						case 3:
								stars_1.SetActive (true);
								stars_2.SetActive (true);
								stars_3.SetActive (true);
								break;

						default:
								break;
				}
		} else {
			    
				stars_1.SetActive (false);
				stars_2.SetActive (false);
				stars_3.SetActive (false);
		}
}
}
