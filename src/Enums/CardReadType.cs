/*
 * Names the ways a card can be read, or fail to be read, with values 0 to 9, plus an Error
 * sentinel. JSON carries the EnumMember description through the StringEnumConverter.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum CardReadType
    {
        /// <summary>
        /// The large negative value keeps Error clear of the 0 to 9 range.
        /// ExtensionStatus.GetCardInfo maps it, like any unlisted value, to the does-not-exist
        /// text.
        /// </summary>
        [EnumMember(Value = "This type does not exist")]
        Error = -2146232800,
        [EnumMember(Value =  "ICC card read in contactless reader")]
        IccContactless = 0,
        [EnumMember(Value = "Magnetic card in magstripe reader")]
        MagneticStripeReader = 1,
        [EnumMember(Value = "EMV card in magstripe reader")]
        EmvInMagstripeReader = 2,
        [EnumMember(Value = "EMV card in ICC reader")]
        EmvInIccReader = 3,
        [EnumMember(Value = "Card data entered manually to POS terminal")]
        ManualEntry = 4,
        /// <summary>
        /// Values 5 and 6 differ only in whether fallback is allowed after the ICC read fails.
        /// </summary>
        [EnumMember(Value = "No possibility of reading card in ICC reader (fallback allowed)")]
        IccFallbackAllowed = 5,
        [EnumMember(Value = "No possibility of reading card in ICC reader (fallback not allowed)")]
        IccFallbackNotAllowed = 6,
        [EnumMember(Value = "No possibility of reading Track2 (negative LRC verification) or card data (Loyalty card transaction)")]
        Track2OrLoyaltyCardError = 7,
        [EnumMember(Value = "Not read card (timeout)")]
        Timeout = 8,
        [EnumMember(Value = "Magnetic card read in contactless reader")]
        MagneticContactless = 9
    }
}
