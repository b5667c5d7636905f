/*
 * Asks the user for a tip amount in a decimal input dialog and mirrors that amount on a
 * payment-screen button. AddTips stores the amount and the button id, then sets the button's
 * caption and checked state. GetAndResetTips hands the stored amount to a caller once and clears
 * it. ResetTips sets the amount back to zero and restores the plain caption. The button id is
 * known only after a confirmed AddTips, so a reset before that changes only the stored amount and
 * never calls the operation service.
 */
using Resto.Front.Api.Data.View;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.UI;
using System;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal class TipButtonToPaymentScreen : ITipButtonToPaymentScreen
    {
        private readonly IPluginContextWrapper _pluginContext;
        /// <summary>
        /// Guid.Empty until the first confirmed AddTips. While it is empty, UpdateButtonState
        /// changes nothing on screen.
        /// </summary>
        private Guid _buttonId;        
        private readonly ILog _log;

        public TipButtonToPaymentScreen(IPluginContextWrapper pluginContextWrapper)
        {
            _pluginContext = pluginContextWrapper;
            _buttonId = Guid.Empty;
            _log = pluginContextWrapper.Log;
        }

        public string IconLoyalty => 
            "M1499 3617 c-19 -12 -42 -38 -51 -57 -20 -42 -263 -2304 -255 -2383\r\n5 -56 29 -94 78 -118 26 -14 223 -38 894 -108 473 -50 1335 -140 1915 -201\r\n580 -61 1076 -111 1101 -112 56 0 100 21 130 63 21 29 27 76 75 523 137 1289\r\n195 1864 189 1894 -8 42 -57 98 -98 111 -18 6 -423 51 -902 101 -478 50 -1339\r\n140 -1912 200 -573 61 -1062 110 -1086 110 -29 0 -56 -8 -78 -23z m267 -392\r\nc10 -36 21 -65 24 -65 3 0 20 27 37 59 27 48 37 58 53 54 21 -6 22 -26 4 -141\r\n-8 -54 -29 -33 -28 28 l2 53 -30 -52 c-38 -66 -57 -64 -78 9 l-16 55 -8 -52\r\nc-4 -37 -11 -53 -21 -53 -17 0 -18 17 -9 109 6 55 9 61 29 61 19 0 25 -10 41\r\n-65z m209 5 l18 -40 21 30 c24 33 38 41 55 31 8 -5 1 -21 -23 -51 -19 -24 -37\r\n-59 -41 -77 -8 -46 -35 -44 -35 2 0 20 -11 58 -25 85 -30 59 -30 60 -7 60 12\r\n0 25 -14 37 -40z m243 -2 c15 -13 16 -54 1 -64 -8 -4 -8 -9 0 -17 17 -17 13\r\n-42 -8 -61 -16 -15 -30 -17 -70 -11 -49 7 -51 8 -51 38 0 18 3 56 7 85 l6 53\r\n51 -6 c28 -4 57 -12 64 -17z m762 3 c0 -5 -14 -14 -30 -21 -17 -7 -42 -27 -55\r\n-44 -28 -36 -46 -29 -21 9 27 41 106 83 106 56z m-633 -9 c9 -6 28 -66 47\r\n-154 6 -26 -31 -23 -39 2 -3 11 -18 23 -33 27 -20 5 -29 1 -40 -15 -15 -22\r\n-42 -30 -42 -12 0 19 75 160 85 160 5 0 15 -4 22 -8z m780 -10 c21 -17 63 -80\r\n63 -94 0 -20 -21 -4 -36 27 -9 19 -29 43 -45 52 -15 9 -26 20 -23 25 7 12 16\r\n10 41 -10z m-621 -59 c15 -32 28 -51 30 -43 1 8 5 32 9 53 4 23 11 37 20 37\r\n17 0 18 -17 9 -109 -6 -51 -10 -61 -26 -61 -12 0 -27 18 -45 55 -15 30 -30 55\r\n-35 55 -4 0 -8 -21 -10 -47 -2 -35 -7 -48 -18 -48 -12 0 -14 12 -12 60 4 86 9\r\n105 31 105 14 0 28 -17 47 -57z m582 37 c18 -11 30 -25 27 -31 -5 -7 -13 -5\r\n-25 6 -10 9 -34 19 -54 22 -20 3 -36 10 -36 14 0 16 55 9 88 -11z m-438 -32\r\nl0 -30 34 26 c19 14 45 26 58 26 21 -1 18 -5 -21 -38 l-43 -38 24 -29 c53 -66\r\n52 -65 33 -65 -10 0 -35 19 -57 42 l-38 41 0 -31 c0 -26 -4 -32 -20 -32 -20 0\r\n-21 4 -15 63 9 94 13 107 30 101 9 -4 15 -19 15 -36z m290 3 c0 -5 -7 -14 -15\r\n-21 -8 -7 -17 -27 -21 -46 -7 -38 -24 -46 -24 -11 0 26 35 87 50 87 5 0 10 -4\r\n10 -9z m130 -6 c37 -19 54 -69 39 -112 -22 -64 -104 -84 -156 -39 -23 20 -28\r\n32 -28 71 0 39 5 51 28 71 32 28 75 31 117 9z m80 -99 c0 -19 -9 -44 -19 -57\r\n-24 -30 -39 -19 -17 13 9 12 16 32 16 44 0 18 8 34 17 34 2 0 3 -15 3 -34z\r\nm-276 -40 c3 -13 22 -38 42 -56 40 -35 39 -52 -1 -26 -41 27 -83 106 -56 106\r\n5 0 12 -11 15 -24z m291 -36 c-8 -26 -78 -73 -102 -68 -13 3 -8 9 20 22 21 11\r\n48 32 60 47 23 32 32 32 22 -1z m-205 -5 c14 -8 35 -14 48 -15 12 0 22 -4 22\r\n-10 0 -16 -49 -12 -81 7 -16 10 -29 21 -29 25 0 11 11 9 40 -7z m-985 -340\r\nc265 -28 275 -32 275 -94 -1 -83 -37 -361 -49 -375 -18 -21 -37 -20 -306 9\r\n-253 28 -255 29 -254 94 0 20 8 110 18 200 14 135 21 166 36 177 23 17 -1 18\r\n280 -11z m660 -239 c4 -30 4 -69 0 -87 -9 -43 -52 -129 -65 -129 -19 0 -18 19\r\n5 65 27 53 34 150 15 200 -6 15 -7 32 -3 37 12 21 42 -32 48 -86z m-74 34 c15\r\n-52 9 -115 -13 -160 -13 -24 -29 -46 -37 -48 -15 -5 -14 1 14 78 16 43 15 77\r\n-1 139 -6 19 -3 22 12 19 10 -2 21 -14 25 -28z m-57 -38 c10 -49 -15 -132 -41\r\n-132 -12 0 -13 5 -7 23 4 12 9 49 10 82 3 80 2 77 17 73 6 -3 16 -23 21 -46z\r\nm-64 -29 c0 -41 -15 -73 -35 -73 -18 0 -20 26 -4 36 7 4 9 22 6 45 -3 21 -2\r\n40 1 43 12 13 32 -19 32 -51z m-677 -733 c4 -16 0 -20 -16 -19 -12 0 -16 3 -9\r\n6 6 2 12 11 12 19 0 20 7 17 13 -6z m-48 -177 c-11 -3 -27 -10 -35 -17 -13\r\n-10 -13 -9 -1 7 7 9 23 16 35 16 20 -1 20 -2 1 -6z m43 -59 c-3 -27 -4 -26 -9\r\n8 -3 22 -1 34 4 29 5 -5 7 -21 5 -37z m69 -26 c-2 -13 -4 -3 -4 22 0 25 2 35\r\n4 23 2 -13 2 -33 0 -45z m187 53 c3 -4 -6 -6 -19 -3 -14 2 -25 6 -25 8 0 8 39\r\n4 44 -5z m-347 -53 c-2 -13 -4 -5 -4 17 -1 22 1 32 4 23 2 -10 2 -28 0 -40z\r\nm2006 15 c-7 -2 -19 -2 -25 0 -7 3 -2 5 12 5 14 0 19 -2 13 -5z m1055 -26 c17\r\n-14 15 -63 -4 -82 -10 -10 -29 -15 -47 -13 -31 3 -31 4 -28 53 1 27 5 53 7 56\r\n5 8 56 -1 72 -14z m-2621 7 c-3 -3 -12 -4 -19 -1 -8 3 -5 6 6 6 11 1 17 -2 13\r\n-5z m2733 -14 c0 -5 -11 -10 -25 -10 -29 0 -35 -26 -7 -33 13 -4 11 -5 -5 -6\r\n-32 -1 -29 -25 5 -38 27 -11 27 -11 -10 -12 -36 -1 -38 0 -38 32 0 62 9 77 46\r\n77 19 0 34 -4 34 -10z m89 -13 c6 -8 8 -17 4 -20 -3 -4 -6 -21 -7 -39 -1 -31\r\n-4 -33 -40 -36 l-39 -3 6 38 c4 21 7 46 7 56 0 21 52 24 69 4z m-2797 -29 c-8\r\n-8 -9 -4 -5 13 4 13 8 18 11 10 2 -7 -1 -18 -6 -23z m2850 -20 c-5 -58 -7 -62\r\n-19 -55 -13 8 -3 107 11 107 10 0 12 -14 8 -52z m88 42 c22 -7 24 -12 4 -9\r\n-13 2 -24 -27 -24 -63 0 -21 -4 -38 -10 -38 -5 0 -10 23 -10 50 0 28 -4 50\r\n-10 50 -5 0 -10 5 -10 10 0 12 24 12 60 0z M2135 3199 c-8 -12 -6 -15 20 -23 24 -7 50 7 41 23 -9 14 -53 14 -61\r\n0z M2130 3132 c0 -19 34 -37 52 -26 13 9 9 34 -6 34 -8 0 -21 3 -30 6\r\n-11 4 -16 0 -16 -14z M2312 3155 c-10 -22 -9 -25 8 -25 13 0 20 7 20 19 0 30 -16 33 -28 6z M2965 3125 c-30 -30 -32 -64 -4 -99 33 -42 99 -35 124 15 40 76 -59\r\n146 -120 84z M4676 1353 c-3 -3 -6 -21 -6 -40 0 -26 4 -33 19 -33 19 0 31 18 31\r\n45 0 16 -34 38 -44 28z M4880 1321 c0 -12 6 -21 16 -21 9 0 14 7 12 17 -5 25 -28 28 -28 4z M4874 1279 c-7 -12 15 -31 28 -23 4 3 8 12 8 20 0 17 -26 19 -36 3z";

        public void AddTips(IOrder order, IOperationService os, IViewManager vm, Guid buttonId)
        {
            _log.StartMethod();
            
            // The dialog starts at zero and accepts a decimal; its result carries the typed amount
            // in Decimal.
            DecimalInputDialogResult decimalInputDialogResult = (DecimalInputDialogResult)vm.ShowExtendedInputDialog(Language.Tip, $"{Language.Enter} {Language.Tip.ToLower()}.", new ExtendedInputDialogSettings
            {
                DefaultDecimalValue = decimal.Zero,
                NumericInputMode = NumericInputMode.Decimal,
            });

            // A null result counts as cancellation. Tips, the stored button id and the button
            // itself are all left as they were.
            if (decimalInputDialogResult == null)
            {
                _log.FinishMethod("Cancel by user");
                return;
            }

            // Must be stored before UpdateButtonState runs, or the first call would skip the
            // button update because the id is still empty.
            _buttonId = buttonId;
            // Passes true, but an entered 0 is forced to unchecked with the plain caption inside
            // UpdateButtonState.
            UpdateButtonState(decimalInputDialogResult.Decimal, true);

            Tips = decimalInputDialogResult.Decimal;
            _log.FinishMethod("decimalInputDialogResult.Decimal is", decimalInputDialogResult.Decimal);
        }

        /// <summary>
        /// Read-then-clear. For example, after AddTips with 12.5 the first call returns 12.5 and
        /// resets the button, and an immediate second call returns 0.
        /// </summary>
        public decimal GetAndResetTips()
        {
            _log.StartMethod();
            decimal tip = Tips;
            ResetTips();
            _log.FinishMethod("return tip is", tip);
            return tip;
        }

        public void ResetTips()
        {
            _log.StartMethod();
                        
            // The amount is cleared before the button update, so Tips is already zero when the
            // operation service is called.
            Tips = decimal.Zero;
            UpdateButtonState(0, false);            

            _log.FinishMethod();
        }

        /// <summary>
        /// Derives the caption and checked flag from the amount and pushes them to the remembered
        /// button.
        /// </summary>
        private void UpdateButtonState(decimal tip, bool isChecked)
        {
            _log.StartMethod();

            string caption;
            // Zero always shows the bare tip label, unchecked, whatever the caller passed. Any
            // nonzero value, including a negative one, keeps the caller's flag.
            if (tip == decimal.Zero)
            {
                isChecked = false;
                caption = Language.Tip;
            }
            else
            {
                // Formats with two decimals in the current culture. For example, 12.5 becomes the
                // tip label followed by " : 12.50".
                caption = $"{Language.Tip} : {tip:F2}";
            }
            _log.DebugInfo($"caption is {caption}, isChecked is {isChecked}");
            if (Guid.Empty != _buttonId)
            {
                _pluginContext.Operation.UpdatePaymentScreenButtonState(_buttonId, caption, isChecked);
            }

            _log.FinishMethod();
        }

        /// <summary>
        /// Written only by AddTips (the entered value) and ResetTips (zero); outside code can only
        /// read it.
        /// </summary>
        public decimal Tips { get; private set; }
    }
}
