/*
 * Builds X and Z report requests for the terminal and sends them through the retry executor. Each
 * method logs the request object and turns it into a string once. It sends that same text on each
 * attempt and returns the typed response. The result is null when every attempt fails, or when the
 * call hits a non-retryable exception, so callers must expect null.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal class Report : IReport
    {
        private readonly IExecuteWithRetry _executeWithRetry;
        private readonly IManagerCommunication _communication;
        private readonly ILog _log;

        public Report(IPluginContextWrapper pluginContext,
            IManagerCommunication communication,
            IExecuteWithRetry executeWithRetry)
        {
            _executeWithRetry = executeWithRetry;
            _communication = communication;
            _log = pluginContext.Log;
        }

        public PinPadReportFinishResponse DoXReport(IReceiptPrinter printer, IViewManager vm)
        {
            _log.StartMethod();
            // An X report here asks for a batch-upload report, paired with the action that only
            // uploads the batch.
            var xReportRequest = XReportRequest.Create(ReportType.UploadBatchReport, AdditionalActionType.OnlyUploadBatchReport);
            _log.DebugInfo("xReportRequest is", xReportRequest);
            string stringRequest = xReportRequest.ToString();

            // Passing vm both to the request and to Execute lets the same view show the progress
            // of the exchange and the busy messages between retries.
            var result = _executeWithRetry.Execute(() =>
                {
                    return _communication.SendRequest<PinPadReportFinishResponse>(stringRequest, vm);
                },vm);

            _log.FinishMethod();
            return result;
        }

        public PinPadCutoffFinishResponse DoZReport(IReceiptPrinter printer, IViewManager vm)
        {
            _log.StartMethod();
            // A Z report needs no parameters; the terminal answers it with a cutoff-finish
            // response rather than a report-finish one.
            var zReportRequest = ZReportRequest.Create();
            _log.DebugInfo("zReportRequest is", zReportRequest);

            string stringRequest = zReportRequest.ToString();

            var result = _executeWithRetry.Execute(() =>
            {
                return _communication.SendRequest<PinPadCutoffFinishResponse>(stringRequest, vm);
            },vm);

            _log.FinishMethod();
            return result;
        }
    }
}
