using System;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses
{
    /// <summary>
    /// A final terminal message, "|id|field|...|": the id gives ResponseType and must be the one
    /// the response class expects, so an unexpected message ends the call with an exception.
    /// </summary>
    internal abstract class PinPadResponse : IResponse
    {
        protected PinPadResponse(string message, ResponseType expected)
        {
            Message = message;
            Fields = message.Trim('|').Split('|');
            ResponseType = Fields[0].ParseCode<ResponseType>();
            if (ResponseType != expected)
            {
                throw new InvalidOperationException($"Expected {expected}, got {message}");
            }
        }

        public ResponseType ResponseType { get; }

        public string Message { get; }

        protected string[] Fields { get; }

        /// <summary>
        /// The field at index, or an empty string when the message is shorter.
        /// </summary>
        protected string Field(int index) => index < Fields.Length ? Fields[index] : string.Empty;
    }
}
