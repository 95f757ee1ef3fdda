using Transport.Messages.Common.Single;

public class GenerateRandomLoginsRequest : BaseRequest
{
    private readonly SingleIntMessage _message;

    /// <summary>
    /// Gender is cast to byte and then widened to an int message.
    /// </summary>
    public GenerateRandomLoginsRequest(EGender gender ) : base(NetProtocol.Type.generate_random_logins_request) {
        _message = new SingleIntMessage((byte) gender );
    }

    public override object GenerateMessage() {
        return _message;
    }
}
