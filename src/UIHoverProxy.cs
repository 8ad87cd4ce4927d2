using UnityEngine;

public class UIHoverProxy : MonoBehaviour
{
	[SerializeField] GameObject target;
	
	//==============// Unity Functions //==============//
	#region Unity Functions
	
	void Start ()
	{
		// With no target assigned, the component switches itself off.
		if (target == null)
		{
			enabled = false;
		}
	}

	#endregion
	
	//==============// Events //==============//
	#region Events
	
	void OnHover (bool isOver)
	{
		// Messages still reach this component after Start disabled it for want of a target.
		if (target == null)
		{
			return;
		}
		// Passes NGUI hover events on to the target. DontRequireReceiver avoids an error when the
		// target has no OnHover.
		target.SendMessage("OnHover", isOver, SendMessageOptions.DontRequireReceiver);
	}

	#endregion
}
