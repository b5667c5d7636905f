/*
 * Three diagnostics states plus an Error sentinel, serialized by their EnumMember text.
 * ExtensionStatus.GetStatus turns each one into display text.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum DiagnosticsStatusType
    {
        [EnumMember(Value = "This type does not exist")]
        Error = -2146232800,
        [EnumMember(Value = "Ok")]
        Ok = 0,                             // ОК
        /// <summary>
        /// This member has no explicit value, so it is 1 and the next member is 2.
        /// </summary>
        [EnumMember(Value =  "ERROR blocking further processing")]
        ERRORFurtherProcessing,             // Ошибка, блокирующая дальнейшую обработку (обработка невозможна)
        [EnumMember(Value = "ERROR – further processing is possible")]
        ERRORProcessingIsPossible,
    }
}
