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
        private readonly string[] _fields;

        protected PinPadResponse(string message, ResponseType expected)
        {
            Message = message;
            _fields = SplitFields(message);
            ResponseType = _fields[0].ParseCode<ResponseType>();
            if (ResponseType != expected)
            {
                throw new InvalidOperationException($"Expected {expected}, got {message}");
            }
        }

        public ResponseType ResponseType { get; }

        public string Message { get; }

        /// <summary>
        /// "|id|a|b|" gives ["id", "a", "b"]: the one reading of a terminal message's fields.
        /// </summary>
        internal static string[] SplitFields(string message) => message.Trim('|').Split('|');

        /// <summary>
        /// The field at index, or an empty string when the message is shorter.
        /// </summary>
        protected string Field(int index) => index < _fields.Length ? _fields[index] : string.Empty;
    }
}
