/// <summary>
/// Platform ids 1 to 4; UNKNOWN is 1, and no member is 0.
/// </summary>
public enum EUnity3DPlatformType {
	UNKNOWN = 1,
	ANDROID = 2,
	IOS = 3,
	STANDALONE_WINDOWS = 4
}
