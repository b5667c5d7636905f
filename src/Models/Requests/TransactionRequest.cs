/*
 * Holds one sale or refund request, fixed once Create has made it, and ToString turns it into the
 * pipe-delimited line the PIN pad reads. The JsonProperty attributes let Newtonsoft serialize the
 * private fields under these names.
 */
using System.Globalization;
using Newtonsoft.Json;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests
{
    /// <summary>
    /// Builds the terminal's transaction request (sale, refund): the transaction's wire code, the
    /// amount with two decimals and the currency code.
    /// </summary>
    internal class TransactionRequest
    {
        [JsonProperty("MessageId")] internal const string MessageId = "2811111";

        [JsonProperty("TransactionType")] private readonly ECRTransactionType _transactionType;

        /// <summary>
        /// Written with exactly two decimals and a point: 7.5 gives "7.50" and 1234 gives
        /// "1234.00", with no group separator.
        /// </summary>
        [JsonProperty("Amount")] private readonly decimal _amount;

        [JsonProperty("CurrencyCode")] private readonly string _currencyCode;

        /// <summary>
        /// Newtonsoft matches these parameter names to the JsonProperty names without regard to
        /// case, which lets it rebuild the object through this private constructor.
        /// </summary>
        [JsonConstructor]
        private TransactionRequest(ECRTransactionType transactionType, decimal amount, string currencyCode)
        {
            _transactionType = transactionType;
            _amount = amount;
            _currencyCode = currencyCode;
        }

        internal static TransactionRequest Create(ECRTransactionType transactionType, decimal amount, string currencyCode)
        {
            return new TransactionRequest(transactionType, amount, currencyCode);
        }

        public override string ToString() => ToMessage();

        /// <summary>
        /// "|2811111|00|12.50|985|" for a sale of 12.50 in currency 985.
        /// </summary>
        private string ToMessage() => "|" + string.Join("|", new[]
        {
            MessageId, _transactionType.GetEnumMemberValue(), _amount.ToString("F2", CultureInfo.InvariantCulture), _currencyCode
        }) + "|";
    }
}
