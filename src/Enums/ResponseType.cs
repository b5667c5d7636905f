/*
 * Names response kinds by fixed seven-digit numbers. The numbers are not sequential, so casting a
 * number gives a named member only when it matches one listed here. JSON uses the EnumMember text,
 * which is mostly the member name, but PinPadStopDisplay serializes as a full sentence.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum ResponseType
    {
        [EnumMember(Value = "Error")]
        Error = -2146232800,

        [EnumMember(Value = "PinPadWait")]
        PinPadWait = 2830110,

        [EnumMember(Value = "PinPadDisplay")]
        PinPadDisplay = 2820010,

        [EnumMember(Value = "Message is sent from PINPAD to ECR to stop displaying text sent in last  message.")]
        PinPadStopDisplay = 2820110,

        [EnumMember(Value = "PosHello")]
        PosHello = 2840000,

        [EnumMember(Value = "PosFinish")]
        PosFinish = 2810000,

        [EnumMember(Value = "PosXReportFinish")]
        PosXReportFinish = 2880500,

        [EnumMember(Value = "PosZReportFinish")]
        PosZReportFinish = 2880300,

        [EnumMember(Value = "PosLastTransaction")]
        PosLastTransaction = 2810200,

        [EnumMember(Value = "PosError")]
        PosError = 2830010
    }
}
