public enum ISN_SoomlaAction {
	UPDATE_STATUS,
	UPDATE_STORY,
	UPLOAD_IMAGE,
	GET_CONTACTS,
	// Operations which used to request for data
	GET_FEED
}
public enum ISN_SoomlaEvent {
	/// <summary>
	/// Numbering starts at 1, so 0 matches no event.
	/// </summary>
	STARTED = 1,
	FINISHED,
	CANCELLED,
	FAILED
}
