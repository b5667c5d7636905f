/*
 * Lists four additional actions numbered 0 to 3. Newtonsoft's StringEnumConverter writes each one
 * as its full EnumMember sentence instead of its name or number, so any change to that text also
 * changes the JSON.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum AdditionalActionType
    {
        [EnumMember(Value = "Only Upload/Batch report to be sent to ECR, without sending transactions to settlement/closing batch")]
        OnlyUploadBatchReport = 0,
        [EnumMember(Value = "Transaction upload/Close batch operation and configuration download, should be taken by POS and transaction data to be sent to ECR.")]
        TransactionUploadAndCloseBatch = 1,
        [EnumMember(Value = "Cumulative Report to be sent to ECR.")]
        SendCumulativeReport = 2,
        [EnumMember(Value = "Cumulative Report to be sent to ECR and reports counters to be reset.")]
        SendCumulativeReportAndResetCounters = 3
    }
}
