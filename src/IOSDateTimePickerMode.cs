/// <summary>
/// Numbering starts at 1, so 0 is not a valid mode.
/// </summary>
public enum IOSDateTimePickerMode
{
	/// <summary>
	/// Date In Form Of 12:35 AM
	/// </summary>
	Time = 1,
	
	/// <summary>
	/// Date In Form Of November 23 1990
	/// </summary>
	Date = 2,
	
	/// <summary>
	/// Date In Form Of Today 12:30 AM
	/// </summary>
	DateAndTime = 3,
	
	/// <summary>
	/// Date In Form Of 0 Hours 30 Minutes
	/// </summary>
	CountdownTimer = 4
}
