// Stand-in for I2 Localization's Localize component: shows its term's translation in the current language on the object's UILabel.
using UnityEngine;

namespace I2.Loc {
	public class Localize : MonoBehaviour {
		public string mTerm;

		public void SetTerm(string primary) {
			mTerm = primary;
			OnLocalize();
		}

		void OnEnable() { OnLocalize(); }

		// A term without a translation leaves the label's text as it is.
		public void OnLocalize() {
			if (string.IsNullOrEmpty(mTerm)) return;
			string text = LocalizationManager.GetTermTranslation(mTerm, true);
			UILabel label = GetComponent<UILabel>();
			if (text != null && label != null) label.text = text;
		}
	}
}
