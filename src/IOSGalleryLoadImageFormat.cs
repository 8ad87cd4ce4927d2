/// <summary>
/// Image formats for loading from the gallery: PNG is 0, JPEG is 1.
/// </summary>
public enum IOSGalleryLoadImageFormat
{
	PNG, JPEG
}
