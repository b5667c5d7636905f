using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses
{
    /// <summary>
    /// "|2880300|...|": the Z report (cutoff), with the totals of the batch it closed, laid out as
    /// in the X report.
    /// </summary>
    internal class PinPadCutoffFinishResponse : PinPadReportFinishResponse
    {
        public PinPadCutoffFinishResponse(string message) : base(message, ResponseType.PosZReportFinish)
        {
        }
    }
}
