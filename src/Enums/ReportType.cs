/*
 * Names four report types numbered 1 to 4 plus an Error sentinel. No member has the value 0, so
 * default(ReportType) is not a named value.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum ReportType
    {
        [EnumMember(Value = "This type does not exist")]
        Error = -2146232800,
        /// <summary>
        /// The serialized text begins with a space, which is kept as written.
        /// </summary>
        [EnumMember(Value = " Upload/Batch report")]
        UploadBatchReport = 1,
        [EnumMember(Value = "Cumulative report")]
        CumulativeReport = 2,
        [EnumMember(Value = "Upload/Batch report (multicurrency)")]
        UploadBatchReportMulticurrency = 3,
        [EnumMember(Value = "Cumulative report (multicurrency)")]
        CumulativeReportMulticurrency = 4
    }
}
