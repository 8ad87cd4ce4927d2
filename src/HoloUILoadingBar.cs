using UnityEngine;
using System.Collections;

/// <summary>
/// Drives an NGUI sprite's fill amount. When Example is set, it plays a demo cycle for as long as
/// the object is active.
/// </summary>
public class HoloUILoadingBar : MonoBehaviour
{
	public bool Example = false;
	
	/* The sprite that will be filled by the loading bar. */
	public UISprite fillSprite;
	
	//==============// Unity Functions //==============//
	#region Unity Functions

	private void Start ()
	{
		if (Example)
		{
			StartCoroutine(LoadingProgress());
		}
	}
	
	private void OnEnable ()
	{
		if (Example)
		{
			StartCoroutine(LoadingProgress());
		}
	}

	#endregion

	//==============// Set Amount //==============//
	#region Set Amount

	/*
	Function: SetAmount
	Description: A function that will set the fill amount of the sprite given to the script in the inspector.
	Parameter: float amount
	Example:  myHoloUILoadingBar.SetAmount(0.75f);
	*/
	public void SetAmount (float amount)
	{
		//If the fillSprite wasn't given in the inspector, return.
		if (fillSprite == null) return;

		fillSprite.fillAmount = amount;
	}
	#endregion
	#region Loading Progress

	/// <summary>
	/// One cycle fills from 0 to 1 over 4 seconds, holds for 1 second, drains back to 0 over 4
	/// seconds, holds again, and then starts over.
	/// </summary>
	private IEnumerator LoadingProgress ()
	{
		//Duration is how long the Loading Bar will take to hit 100%, in seconds.
		float Duration = 4.0f;

		//ResetDelay is how long of a delay after the bar is filled does the script wait before resetting the Loading Bar.
		float ResetDelay = 1.0f;

		//Reset the Loading Bar to 0.
		SetAmount(0);

		//Set the Start Time to the current time it is in the game.
		float startTime = Time.time;
		
		//While the current time is less than the Start Time + Duration, do this.
		while (Time.time < startTime + Duration)
		{
			float RemainingTime = (startTime + Duration) - Time.time;
			// This equals the time since startTime. After 1 second of 4, the fill is 1 / 4 = 0.25.
			float ElapsedTime = Duration - RemainingTime;
			SetAmount(ElapsedTime / Duration);
			yield return 0;
		}

		// The loop stops just short of full, so the final value is set here.
		SetAmount(1);
		
		yield return new WaitForSeconds(ResetDelay);

		//Set the Start Time to the current time it is in the game.
		startTime = Time.time;

		while (Time.time < startTime + Duration)
		{
			float RemainingTime = (startTime + Duration) - Time.time;
			// After 1 second of draining, 3 seconds remain and the fill is 3 / 4 = 0.75.
			SetAmount(RemainingTime / Duration);
			yield return 0;
		}

		SetAmount(0);
		
		yield return new WaitForSeconds(ResetDelay);

		// Starting a fresh coroutine repeats the cycle with new start times.
		StartCoroutine(LoadingProgress());
	}

	#endregion
}
