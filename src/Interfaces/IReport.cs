/*
 * Declares X and Z report runs, each taking a receipt printer and a view manager and returning its
 * own finish response.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface IReport
    {
        PinPadReportFinishResponse DoXReport(IReceiptPrinter printer, IViewManager vm);
        PinPadCutoffFinishResponse DoZReport(IReceiptPrinter printer, IViewManager vm);
    }
}
