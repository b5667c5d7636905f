using System.Configuration;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Properties
{
    /// <summary>
    /// Application-scoped settings, read from the plug-in's own config file (App.config, shipped as
    /// the .dll.config beside the plug-in). The defaults point at a PIN pad on this machine.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string Ip => (string)this[nameof(Ip)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("5150")]
        public int Port => (int)this[nameof(Port)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("985")]
        public string CurrencyCode => (string)this[nameof(CurrencyCode)];
    }
}
