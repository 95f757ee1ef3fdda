/// <summary>
/// Размеры полей заголовка сообщения в байтах: id (big-endian short), callback id (byte), длина тела (big-endian int)
/// </summary>
public static class ConnectionConsts
{
    public const int RESPONSEID_SIZE = 2;
    public const int CAllBACKID_SIZE = 1;
    public const int MESSAGELEN_SIZE = 4;
}
