/// <summary>
/// Immutable settings for the setup dialog: a status (not authorized, character list or logged in)
/// and an integer mask of attached social networks, both fixed by the constructor.
/// </summary>
public class SetupDialogParams {
	
	public enum ESetupDialogStatus {
		WithoutAuthorization = 0,
		CharacterList = 1,
		Logged = 2,
	}
	
	private readonly ESetupDialogStatus _status;
	private readonly int _attachedSocialNetworkMask;

	public SetupDialogParams(ESetupDialogStatus status, int attachedSocialNetworkMask) {
		_status = status;
		_attachedSocialNetworkMask = attachedSocialNetworkMask;
	}

	public ESetupDialogStatus Status {
		get { return _status; }
	}

	public int AttachedSocialNetworkMask {
		get { return _attachedSocialNetworkMask; }
	}
}
