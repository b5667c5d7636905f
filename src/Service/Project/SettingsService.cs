/*
 * Supplies the terminal address, the port and the currency code, read from Settings.Default on
 * every access; the tip button setting is always off.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Properties;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal class SettingsService : ISettingsService
    {
        public string Ip => Settings.Default.Ip;

        public int Port => Settings.Default.Port;

        public bool EnableTipButton => false;

        public string CurrencyCode => Settings.Default.CurrencyCode;
    }
}
