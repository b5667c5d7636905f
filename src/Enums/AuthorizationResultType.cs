/*
 * Names authorization results as enum values and gives each one a readable description in
 * EnumMember. Because of the StringEnumConverter, JSON holds the description text rather than the
 * number, and reading JSON back needs that exact text, spaces included. Each member's number is
 * the result code itself, grouped by thousands, so a number can be cast straight to this type. A
 * number that is not listed casts to an unnamed value.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum AuthorizationResultType
    {
        /// <summary>
        /// Error has a large negative value that no other member shares, which keeps it apart from
        /// every real code.
        /// </summary>
        [EnumMember(Value = "This type does not exist")]
        Error = -2146232800,
        /// <summary>
        /// C# reads leading zeros as plain decimal, so 0000 is 0 and 0002 below is 2; C# has no
        /// octal literal form.
        /// </summary>
        [EnumMember(Value =  "Approval")]
        Approval = 0000,
        [EnumMember(Value = "Approval for partial amount")]
        ApprovalPartialAmount = 0002,
        [EnumMember(Value = "Auto-approval for partial amount")]
        AutoApprovalPartialAmount = 0003,
        /// <summary>
        /// Refusal is 1000, outside the 4400 to 4616 range of the specific failures below; the 9000
        /// value at the end also stands alone.
        /// </summary>
        [EnumMember(Value = "Refusal")]
        Refusal = 1000,
        [EnumMember(Value = "Original transaction not found")]
        OriginalTransactionNotFound = 4400,
        [EnumMember(Value = "Original transaction settled")]
        OriginalTransactionSettled = 4401,
        [EnumMember(Value = "Original transaction not approved")]
        OriginalTransactionNotApproved = 4402,
        [EnumMember(Value = "Amount mismatch between original transaction and reversal")]
        AmountMismatchReversal = 4403,
        [EnumMember(Value = "Completion amount exceeds preauthorization amount")]
        CompletionExceedsPreauth = 4404,
        [EnumMember(Value = "Card acceptor device unable to complete transaction")]
        DeviceUnableToComplete = 4407,
        [EnumMember(Value = "Multi-merchant configuration incorrect or unsupported")]
        MultiMerchantConfigError = 4408,
        [EnumMember(Value = "Terminal batch is full, upload required")]
        TerminalBatchFull = 4411,
        [EnumMember(Value = "Card system mismatch with PAN")]
        CardSystemMismatchPan = 4412,
        [EnumMember(Value = "Card system not set up appropriately on POS")]
        CardSystemNotSetup = 4413,
        [EnumMember(Value = "Immediate configuration download required")]
        ConfigDownloadRequired = 4415,
        [EnumMember(Value = "Terminal daily amount limit exceeded")]
        TerminalDailyLimitExceeded = 4420,
        [EnumMember(Value = "Card daily amount limit exceeded")]
        CardDailyLimitExceeded = 4421,
        [EnumMember(Value = "Card daily quantity limit exceeded")]
        CardDailyQuantityExceeded = 4422,
        [EnumMember(Value = "Customer registration required (CARDHOLDER ID expected)")]
        CustomerRegistrationRequired = 4423,
        [EnumMember(Value = "Customer registration and data required (CARDHOLDER DATA and ID expected)")]
        CustomerRegistrationAndDataRequired = 4424,
        /// <summary>
        /// This member is declared after 4424 although its value is 4409. Declaration order changes
        /// neither a member's value nor its serialized text, so members can be regrouped freely.
        /// </summary>
        [EnumMember(Value = "Device unable to read loyalty card")]
        LoyaltyCardReadError = 4409,
        [EnumMember(Value = "Card not recognized as loyalty card")]
        LoyaltyCardNotRecognized = 4410,
        [EnumMember(Value = "Card not recognized as fleet card")]
        FleetCardNotRecognized = 4500,
        [EnumMember(Value = "Chip error")]
        ChipError = 4501,
        [EnumMember(Value = "Card expired")]
        CardExpired = 4502,
        [EnumMember(Value = "Preauthorization not found")]
        PreauthNotFound = 4600,
        [EnumMember(Value = "Available preauthorization amount too small")]
        PreauthAmountTooSmall = 4601,
        [EnumMember(Value = "Token could not be resolved into card number")]
        TokenResolutionFailed = 4602,
        [EnumMember(Value = "Amount correction functionality disabled")]
        AmountCorrectionDisabled = 4610,
        [EnumMember(Value = "Missing last transaction")]
        MissingLastTransaction = 4612,
        /// <summary>
        /// 4611 is declared after 4612 here; as above, declaration order has no effect.
        /// </summary>
        [EnumMember(Value = "Incorrect transaction type or amount (>= original amount)")]
        IncorrectTransactionTypeOrAmount = 4611,
        [EnumMember(Value = "Purchase Original transaction not approved")]
        PurchaseOriginalNotApproved = 4613,
        [EnumMember(Value = "Terminal unable to complete purchase transaction")]
        PurchaseTerminalUnable = 4614,
        [EnumMember(Value = "Terminal battery level too low")]
        TerminalBatteryLow = 4615,
        /// <summary>
        /// The text begins with a space, and that space is part of the serialized value.
        /// </summary>
        [EnumMember(Value = " Terminal GSM signal strength too low")]
        TerminalSignalTooLow = 4616,
        /// <summary>
        /// The serialized value keeps the repeated spaces exactly as written.
        /// </summary>
        [EnumMember(Value =  "last transaction on     terminal unavailable (terminal executed settlement and transaction batch is empty)")]
        LastTransactionOnTerminalUnavailable = 9000
    }
}
