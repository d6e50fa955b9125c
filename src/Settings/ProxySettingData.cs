namespace ObdeNix.TTS.Interface.Settings
{
    /// <summary>
    /// The Proxy page's settings, stored in proxy.cfg.
    /// </summary>
    public class ProxySettingData
    {
        public bool IsEnable { get; set; }
        public string Host { get; set; } = "";
        public int Port { get; set; } = 8080;
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
    }
}
