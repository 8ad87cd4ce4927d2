// Stand-in for NGUI's UIButton and EventDelegate: a click (the OnClick message) runs the button's onClick list.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIButtonColor : MonoBehaviour {
	public GameObject tweenTarget;
}

public class UIButton : UIButtonColor {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite, pressedSprite, disabledSprite;
	string mNormalSprite;

	// As in NGUI, the normal sprite is shown at once on the target's UISprite.
	public string normalSprite {
		get { return mNormalSprite; }
		set {
			mNormalSprite = value;
			UISprite sp = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
			if (sp != null) sp.spriteName = value;
		}
	}

	public virtual void OnClick() {
		if (enabled) EventDelegate.Execute(onClick);
	}
}

public class UIButtonExtended : UIButton {
}

[System.Serializable]
public class EventDelegate {
	public delegate void Callback();
	public MonoBehaviour target;
	public string methodName;
	// Host convenience: the value handed to a one-parameter method (a scene sets it in the editor).
	public object argument;
	Callback mCall;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }
	public EventDelegate(Callback call) { mCall = call; }

	// Calls target.methodName (whatever its access), with `argument` when the method takes one parameter.
	public bool Execute() {
		if (mCall != null) { mCall(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo m = null;
		foreach (MethodInfo mi in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (mi.Name == methodName && mi.GetParameters().Length <= 1 && (m == null || (mi.GetParameters().Length == 1) == (argument != null))) m = mi;
		if (m == null) { Debug.LogError("EventDelegate: no method " + target.GetType().Name + "." + methodName); return false; }
		ParameterInfo[] ps = m.GetParameters();
		object arg = ps.Length == 0 ? null : argument is System.IConvertible && !ps[0].ParameterType.IsInstanceOfType(argument) ? System.Convert.ChangeType(argument, ps[0].ParameterType) : argument;
		m.Invoke(target, ps.Length == 0 ? null : new object[] { arg });
		return true;
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}
