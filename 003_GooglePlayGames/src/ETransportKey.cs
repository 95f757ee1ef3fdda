/// <summary>
/// Two transport keys: FatalError is 0 and IsFirstCharacterOnAccount is 1.
/// </summary>
public enum ETransportKey
{
	FatalError = 0,
	IsFirstCharacterOnAccount = 1,
}
