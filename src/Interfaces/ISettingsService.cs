namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    /// <summary>
    /// Terminal address and options read from the plugin settings.
    /// </summary>
    internal interface ISettingsService
    {
        /// <summary>
        /// IP PINPAD
        /// </summary>
        string Ip { get; }

        /// <summary>
        /// Port PINPAD
        /// </summary>
        int Port { get; }

        bool EnableTipButton { get; }

        string CurrencyCode { get; }
    }
}
