using Resto.Front.Api.Devices;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.ChequeTaskProcessors
{
    /// <summary>
    /// Clears the tip after each cheque, so no tip carries over to the next order.
    /// </summary>
    internal class ChequeTaskProcessor : IChequeTaskProcessor
    {
        private readonly ITipButtonToPaymentScreen _tipButton;
        private readonly ILog _log;

        public ChequeTaskProcessor(IPluginContextWrapper pluginContext, ITipButtonToPaymentScreen tipButton)
        {
            _tipButton = tipButton;
            _log = pluginContext.Log;
        }

        public void AfterChequePrinted()
        {
            _log.StartMethod();
            _tipButton.ResetTips();
            _log.FinishMethod();
        }
    }
}
