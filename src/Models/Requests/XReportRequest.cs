using Newtonsoft.Json;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests
{
    /// <summary>
    /// Builds the terminal's X report request: the report type and the additional action, each as
    /// its numeric code.
    /// </summary>
    internal class XReportRequest
    {
        [JsonProperty("MessageId")] internal const string MessageId = "2885111";

        [JsonProperty("ReportType")] private readonly ReportType _reportType;

        [JsonProperty("AdditionalAction")] private readonly AdditionalActionType _additionalAction;

        [JsonConstructor]
        private XReportRequest(ReportType reportType, AdditionalActionType additionalAction)
        {
            _reportType = reportType;
            _additionalAction = additionalAction;
        }

        internal static XReportRequest Create(ReportType reportType, AdditionalActionType additionalAction)
        {
            return new XReportRequest(reportType, additionalAction);
        }

        public override string ToString() => ToMessage();

        /// <summary>
        /// "|2885111|1|0|" for an upload/batch report that only uploads.
        /// </summary>
        private string ToMessage() =>
            "|" + string.Join("|", new[] { MessageId, ((int)_reportType).ToString(), ((int)_additionalAction).ToString() }) + "|";
    }
}
