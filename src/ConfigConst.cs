/// <summary>
/// Holds two static read-only strings: a server address and a directory name.
/// </summary>
public class ConfigConst
{
    public static readonly string s_server_url = "http://switch-config.configserver.example";
    public static readonly string s_server_dir = "babylearn";

    public ConfigConst()
    {
    }
}
