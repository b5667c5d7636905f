/*
 * Maps transaction types to the two-character codes in their EnumMember text. Through the
 * StringEnumConverter, JSON carries that code, for example "1S" for Preauthorization.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum ECRTransactionType
    {
        [EnumMember(Value = "This type does not exist")]
        Error = -2146232800,
        /// <summary>
        /// Only Sale has an explicit number and the rest count up from it, so CardVerification is 8
        /// even though its code is "06". Adding a member in the middle shifts every later integer
        /// but leaves the codes unchanged.
        /// </summary>
        [EnumMember(Value = "00")]
        Sale = 0,
        [EnumMember(Value = "09")]
        SaleWithCashBack,
        [EnumMember(Value = "12")]
        CashFromPOS,
        [EnumMember(Value = "1S")]
        Preauthorization,
        [EnumMember(Value = "1T")]
        PreauthorizationCompletion,
        [EnumMember(Value = "20")]
        CreditTransactionRefund,
        [EnumMember(Value = "31")]
        ActivationOfServiceMode,
        [EnumMember(Value = "32")]
        DeactivationOfServiceMode,
        [EnumMember(Value = "06")]
        CardVerification,
        [EnumMember(Value = "1U")]
        IncreasePreauthorization,
        [EnumMember(Value = "1V")]
        ReducePreauthorization,
        [EnumMember(Value = "1W")]
        CancelPreauthorization,
        [EnumMember(Value = "2F")]
        FleetCardSale,
        [EnumMember(Value = "3F")]
        LoyaltyCard,
        [EnumMember(Value = "15")]
        CardActivation,
        [EnumMember(Value = "17")]
        ReplenishmentLoad,
        [EnumMember(Value = "07")]
        BalanceInquiry,
        [EnumMember(Value = "0R")]
        SaleWithRegistration,
        [EnumMember(Value = "1R")]
        CardRegistration,
        [EnumMember(Value = "11")]
        PurchaseAdjustment,
        [EnumMember(Value = "28")]
        CashDeposit,
        [EnumMember(Value = "0X")]
        NoShow,
        [EnumMember(Value = "0D")]
        DelayedCharges,
        [EnumMember(Value = "29")]
        FundsDisbursement,
        [EnumMember(Value = "0S")]
        AFDPreauthorization,
        [EnumMember(Value = "0T")]
        AFDPreauthorizationCompletion,
        /// <summary>
        /// The codes are not in order and mix digits with letters, so they must be handled as text,
        /// not parsed as numbers.
        /// </summary>
        [EnumMember(Value = "3S")]
        CardDataInquiry

    }
}
