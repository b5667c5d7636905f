/*
 * Handles the plugin's menu actions. The X and Z report actions pass straight to IReport, with
 * StartMethod and FinishMethod logging around each call. The connection check sends a hello
 * request through the retry executor.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal class ButtonToPluginsMenu : IButtonToPluginsMenu
    {
        private readonly IExecuteWithRetry _executeWithRetry;
        private readonly IManagerCommunication _communication;
        private readonly ILog _log;
        private readonly IReport _report;

        public ButtonToPluginsMenu(
            IReport report,
            IPluginContextWrapper pluginContext,
            IManagerCommunication communication,
            IExecuteWithRetry executeWithRetry)
        {
            _executeWithRetry = executeWithRetry;
            _communication = communication;
            _log = pluginContext.Log;
            _report = report;
        }

        public void AddZReport(IViewManager vm, IReceiptPrinter printer)
        {
            _log.StartMethod();
            _report.DoZReport(printer, vm);
            _log.FinishMethod();
        }

        public void AddXReport(IViewManager vm, IReceiptPrinter printer)
        {
            _log.StartMethod();
            _report.DoXReport(printer, vm);
            _log.FinishMethod();
        }

        public void CheckingTheConnection(IViewManager vm, IReceiptPrinter printer)
        {
            _log.StartMethod();
            // The request string is built once, outside the lambda, so every retry sends exactly
            // the same text.
            var request = EcrHelloExtended.Create(false).ToString();

            // The response is discarded; retries, waits, progress-bar messages and logging of
            // failures all happen inside Execute.
            _executeWithRetry
                .Execute(()=>
                {
                    return _communication.SendRequest<PosHelloResponse>(request, vm);
                },vm);
            
            _log.FinishMethod();
        }
    }
}
