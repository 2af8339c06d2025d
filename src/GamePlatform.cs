/// <summary>
/// Names target platforms and free or paid variants with fixed, non-contiguous integer codes.
/// </summary>
public enum GamePlatform
{
	AndroidFree = 0,
	IOSFree = 2,
	IOSPaid = 3,
	VKWeb = 6,
	AndroidPaid = 7,
}
