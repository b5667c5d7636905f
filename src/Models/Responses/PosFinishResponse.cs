/*
 * Reads the outcome of a sale or refund after the base constructor has checked the id; a code that
 * is missing, non-numeric or unknown becomes ParseCode's Error member instead of an exception.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses
{
    /// <summary>
    /// "|2810000|result code|card read code|": the end of a sale or refund.
    /// </summary>
    internal class PosFinishResponse : PinPadResponse
    {
        public PosFinishResponse(string message) : base(message, ResponseType.PosFinish)
        {
            AuthorizationResult = Field(1).ParseCode<AuthorizationResultType>();
            CardRead = Field(2).ParseCode<CardReadType>();
        }

        public AuthorizationResultType AuthorizationResult { get; }

        public CardReadType CardRead { get; }
    }
}
