/*
 * Forwards pet animation and sound calls to the assigned AnimationMachineController, and plays the
 * pet's come-in sound once at start.
 */
using UnityEngine;

public class PlayPetSoundInGame : MonoBehaviour {
	public AnimationMachineController AMC;

	// Use this for initialization
	void Start () {
		PlayPetComeInSound ();
	}

	public void ChangePetAnim(){
		AMC.ChangePetAnim ();
	}

	public void PlayPetFlySound(){
		AMC.PlayPetFlySound ();
	}
	
	public void PlayPetComeInSound(){
		AMC.PlayPetComeInSound();
	}
}
