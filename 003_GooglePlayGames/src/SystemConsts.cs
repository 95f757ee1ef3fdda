/*
 * Holds network, timing, language and logging settings for the client, including the direct and
 * proxy connection endpoints.
 */
using System.Text;

public class SystemConsts {
	public const int KEEPALIVE_INTERVAL = 15;
	public const int KEEPALIVE_REPEAT_INTERVAL = 5;

	public const string ClientLanguage = "ru";

	public const float HINT_LONG_TAP_DELAY = 0.5f;

	public static string WINDOW_GAMEOBJECT_LAYER = "WindowGameObjectsLayer";

    public const int DIRECT_CONNECTION_SERVER_PORT = 2000;
    public static readonly byte[] DIRECT_CONNECTION_HANDSHAKE_SIGNATURE = Encoding.UTF8.GetBytes("a_V_1_1");
    public static string DIRECT_CONNECTION_URL = "gamehost.example";
    /// <summary>
    /// Static field initializers run in textual order, so this copies the host set on the line
    /// above. Reassigning DIRECT_CONNECTION_URL later leaves this copy unchanged.
    /// </summary>
    public static string DIRECT_CONNECTION_OFFICE_INTEGRATION_SERVER_URL = DIRECT_CONNECTION_URL;

    public const string PROXY_CONNECTION_URL = "ws://proxy.gamehost.example/ws_proxy/endpoint_v_1_1";

    public const string FEEDBACK_URL = "https://feedback.gamehost.example/feedback/create";

    public const string PROXY_CONNECTION_OFFICE_INTEGRATION_SERVER_URL = PROXY_CONNECTION_URL;

    public const string LOG_FILE_NAME = "log.txt";
}
