// Stand-ins for Unity's inspector/editor attributes: markers only (SerializeField also marks fields that Instantiate copies).
using System;

namespace UnityEngine {
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum TextAnchor { LowerCenter }
}

namespace UnityEngine.UI {
	// Only `using UnityEngine.UI;` names this namespace (CoinNumber.cs); a namespace needs one type to exist.
	public class Placeholder { }
}
