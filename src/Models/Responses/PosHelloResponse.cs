/*
 * Reads the diagnostics status from the hello answer: "0" gives member 0, and a missing or unknown
 * status becomes ParseCode's Error member instead of an exception.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses
{
    /// <summary>
    /// "|2840000|status|": the terminal's answer to a hello.
    /// </summary>
    internal class PosHelloResponse : PinPadResponse
    {
        public PosHelloResponse(string message) : base(message, ResponseType.PosHello)
        {
            DiagnosticsStatus = Field(1).ParseCode<DiagnosticsStatusType>();
        }

        public DiagnosticsStatusType DiagnosticsStatus { get; }
    }
}
