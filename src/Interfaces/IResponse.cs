/*
 * Common response shape. ResponseType serializes as its EnumMember text through the enum's
 * StringEnumConverter.
 */
using Newtonsoft.Json;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface IResponse
    {
        [JsonProperty("ResponseType")]
        ResponseType ResponseType { get; }

        [JsonProperty("Message")]
        string Message { get; }
    }
}
