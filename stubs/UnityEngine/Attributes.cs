// Stand-ins for Unity's inspector/editor attributes: markers only (SerializeField also marks fields that Instantiate copies).
using System;

namespace UnityEngine {
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class SpaceAttribute : Attribute { public float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
	public class TooltipAttribute : Attribute { public string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
	public class RangeAttribute : Attribute { public float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
	public class AddComponentMenu : Attribute { public string componentMenu; public AddComponentMenu(string menuName) { componentMenu = menuName; } }
	public class ExecuteInEditMode : Attribute { }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.UI {
	// Only `using UnityEngine.UI;` names this namespace (CoinNumber.cs); a namespace needs one type to exist.
	public class Placeholder { }
}
