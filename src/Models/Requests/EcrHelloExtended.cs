using Newtonsoft.Json;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests
{
    /// <summary>
    /// Builds the terminal's hello request, answered by PosHello with the diagnostics status.
    /// </summary>
    internal class EcrHelloExtended
    {
        [JsonProperty("MessageId")] internal const string MessageId = "2841111";

        /// <summary>
        /// Written on the wire as 1 or 0.
        /// </summary>
        [JsonProperty("ExtendedInfo")] private readonly bool _extendedInfo;

        [JsonConstructor]
        private EcrHelloExtended(bool extendedInfo)
        {
            _extendedInfo = extendedInfo;
        }

        internal static EcrHelloExtended Create(bool extendedInfo)
        {
            return new EcrHelloExtended(extendedInfo);
        }

        public override string ToString() => ToMessage();

        /// <summary>
        /// "|2841111|0|" for Create(false).
        /// </summary>
        private string ToMessage() => "|" + string.Join("|", new[] { MessageId, _extendedInfo ? "1" : "0" }) + "|";
    }
}
