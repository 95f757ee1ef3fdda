 

/// <summary>
/// Asks for a login to be generated for the given gender.
/// </summary>
public delegate void NeedGenerateLoginDelegate(EGender gender);
