/// <summary>
/// Six plist value kinds, String being 0 and Dictionary being 5.
/// </summary>
public enum ISD_PlistValueTypes {
	String,
	Integer,
	Float,
	Boolean,
	Array,
	Dictionary,
}
