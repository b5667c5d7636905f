/*
 * Turns card-read and diagnostics enum values into display strings from the Language resources.
 * These strings are separate from the EnumMember descriptions used in JSON.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Extension
{
    internal static class ExtensionStatus
    {
        /// <summary>
        /// Each named read type has its own resource string. Error and any unnamed cast value fall
        /// to the default, so an unknown value still yields text.
        /// </summary>
        internal static string GetCardInfo(this CardReadType cardReadType)
        {
            switch (cardReadType)
            {
                case CardReadType.IccContactless:
                    return Language.ICCCardReadInContactlessReader;
                case CardReadType.MagneticStripeReader:
                    return Language.MagneticCardInMagstripeReader;
                case CardReadType.EmvInMagstripeReader:
                    return Language.EMVCardInMagstripeReader;
                case CardReadType.EmvInIccReader:
                    return Language.EmvInIccReader;
                case CardReadType.ManualEntry:
                    return Language.CardDataEnteredManuallyPOSTerminal;
                case CardReadType.IccFallbackAllowed:
                    return Language.IccFallbackAllowed;
                case CardReadType.IccFallbackNotAllowed:
                    return Language.IccFallbackNotAllowed;
                case CardReadType.Track2OrLoyaltyCardError:
                    return Language.Track2OrLoyaltyCardError;
                case CardReadType.Timeout:
                    return Language.Timeout;
                case CardReadType.MagneticContactless:
                    return Language.MagneticContactless;
                // CardReadType.Error also lands here, because it has no case of its own.
                default:
                    return Language.ThisTypeDoesNotExist;
            }
        }

        /// <summary>
        /// Ok maps to the connected-status text, so a successful diagnostics check reads as
        /// connected. The two error levels each get their own text.
        /// </summary>
        internal static string GetStatus(this DiagnosticsStatusType diagnosticsStatus)
        {
            switch (diagnosticsStatus)
            {
                case DiagnosticsStatusType.Ok:
                    return Language.StatusConnected;
                case DiagnosticsStatusType.ERRORFurtherProcessing:
                    return Language.ERRORBlockingFurtherProcessing;
                case DiagnosticsStatusType.ERRORProcessingIsPossible:
                    return Language.ERRORProcessingIsPossible;
                // Catches Error and any value outside the enum, for example
                // (DiagnosticsStatusType)7.
                default:
                    return Language.ThisTypeDoesNotExist;
            }
        }
    }
}
