/// <summary>
/// The boss bear's animation states (BearAnimationControl.AnimationStateMachine).
/// </summary>
public enum BearAnimationState {
	Idle,
	HIT,
	ATTACK,
	DEAD
}
