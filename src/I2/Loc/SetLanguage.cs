/*
 * A component that switches the current localization language to _Language when it is clicked or
 * when ApplyLanguage is called.
 */
using UnityEngine;

namespace I2.Loc
{
    [AddComponentMenu("I2/Localization/SetLanguage")]
    public class SetLanguage : MonoBehaviour 
	{
		public string _Language;

		void OnClick ()
		{
			ApplyLanguage();
		}

		public void ApplyLanguage()
		{
			// If LocalizationManager does not report the language as available, the current
			// language stays as it is.
			if (LocalizationManager.HasLanguage (_Language, true, true))
				LocalizationManager.CurrentLanguage = _Language;
		}
	}
}
