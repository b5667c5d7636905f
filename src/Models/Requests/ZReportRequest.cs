/*
 * Builds the Z report request message. Create returns an instance with no fields, and ToString
 * yields the message id framed by pipes, "|2881111|", because joining a single element adds no
 * separators.
 */
using Newtonsoft.Json;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests
{
    internal class ZReportRequest
    {
        [JsonProperty("MessageId")] internal const string MessageId = "2881111";

        [JsonConstructor]
        private ZReportRequest()
        {
        }

        internal static ZReportRequest Create()
        {
            return new ZReportRequest();
        }

        public override string ToString() => ToMessage();

        private string ToMessage() => "|" + string.Join("|", new[] { MessageId }) + "|";
    }
}
