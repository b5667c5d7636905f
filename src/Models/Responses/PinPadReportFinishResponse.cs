/*
 * Reads the four batch totals of a report's final message after the base constructor has checked
 * its id; the protected constructor lets the Z report subclass reuse this parsing with its own
 * expected id.
 */
using System.Globalization;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses
{
    /// <summary>
    /// "|2880500|sale count|sale total|refund count|refund total|": the X report's batch totals.
    /// </summary>
    internal class PinPadReportFinishResponse : PinPadResponse
    {
        public PinPadReportFinishResponse(string message) : this(message, ResponseType.PosXReportFinish)
        {
        }

        protected PinPadReportFinishResponse(string message, ResponseType expected) : base(message, expected)
        {
            // A missing field reads as an empty string and makes Parse throw FormatException, as a
            // non-number does.
            SaleCount = int.Parse(Field(1), CultureInfo.InvariantCulture);
            SaleTotal = decimal.Parse(Field(2), CultureInfo.InvariantCulture);
            RefundCount = int.Parse(Field(3), CultureInfo.InvariantCulture);
            RefundTotal = decimal.Parse(Field(4), CultureInfo.InvariantCulture);
        }

        public int SaleCount { get; }

        public decimal SaleTotal { get; }

        public int RefundCount { get; }

        public decimal RefundTotal { get; }
    }
}
