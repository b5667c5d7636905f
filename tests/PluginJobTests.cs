using System;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Properties;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project.Infrastructure;
using Xunit;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Tests
{
    /// <summary>
    /// The jobs, through PolcardPlugin as the host creates it and the host's buttons and payments.
    /// </summary>
    public class PluginJobTests : PluginTest
    {
        /// <summary>
        /// These are indexes into Host.MenuButtons in the order Start registers them, which the
        /// first test checks. Adding or reordering buttons shifts them.
        /// </summary>
        private const int ZReport = 0, XReport = 1, CheckConnection = 2;

        [Fact]
        public void Start_registers_menu_buttons_payment_system_and_cheque_task()
        {
            Start();

            Assert.Contains("NOTIFICATION: Plugin started successfully", Screen.ToString());
            Assert.Equal(new[] { "Z report", "X report", "Check PIN pad connection" }, Host.MenuButtons.ConvertAll(button => button.Caption));
            Assert.Single(Host.PaymentSystems);
            Assert.Single(Host.ChequeTaskProcessors);
            Assert.Empty(Host.PaymentScreenButtons);
            Assert.False(Host.ShutdownRequested);
        }

        [Fact]
        public void Start_without_a_pin_pad_fails_after_three_tries_and_shuts_down()
        {
            // The PIN pad stops before the plug-in exists, so every connection attempt made while
            // starting fails.
            PinPad.Dispose();

            Start();

            Assert.Contains("ERROR: Plugin failed to start", Screen.ToString());
            // The third attempt is the last one logged before the start is given up and shutdown
            // is requested.
            Assert.Contains("Attempt 3", Log.ToString());
            Assert.Contains("No connection to the PIN pad", Log.ToString());
            Assert.True(Host.ShutdownRequested);
        }

        [Fact]
        public void Start_with_an_empty_setting_fails_and_the_log_names_it()
        {
            // Settings.Default is shared, but the PluginTest constructor writes Ip again before
            // every test, so this change does not carry over.
            Settings.Default["Ip"] = "";

            Start();

            Assert.Contains("ERROR: Plugin failed to start", Screen.ToString());
            // The double space is where the empty value is written into the message.
            Assert.Contains("Ip  is null or empty", Log.ToString());
            Assert.True(Host.ShutdownRequested);
        }

        [Fact]
        public void Dispose_removes_all_registrations()
        {
            Start().Dispose();

            Assert.Empty(Host.MenuButtons);
            Assert.Empty(Host.PaymentSystems);
            Assert.Empty(Host.ChequeTaskProcessors);
        }

        [Fact]
        public void Check_connection_gets_the_pin_pads_hello()
        {
            Start();
            // Start's own log lines are cleared, so the assertion can only match what the button
            // press wrote.
            Log.GetStringBuilder().Clear();

            Host.PressMenuButton(CheckConnection);

            Assert.Contains("\"DiagnosticsStatus\": \"Ok\"", Log.ToString());
        }

        [Fact]
        public void Sale_is_approved_and_shows_in_the_x_report()
        {
            Start();

            Assert.True(Host.Pay(10m));
            Host.PressMenuButton(XReport);

            Assert.Contains("NOTIFICATION: EMV card read in the chip reader", Screen.ToString());
            Assert.Contains("PROGRESS: X report: sales 1 10.00, refunds 0 0.00", Screen.ToString());
        }

        [Fact]
        public void Z_report_closes_the_batch()
        {
            Start();
            Host.Pay(10m);

            // The Z report shows the 10.00 sale, and the X report taken after it shows zero, so
            // the batch was closed.
            Host.PressMenuButton(ZReport);
            Host.PressMenuButton(XReport);

            Assert.Contains("PROGRESS: Z report: sales 1 10.00, refunds 0 0.00", Screen.ToString());
            Assert.Contains("PROGRESS: X report: sales 0 0.00, refunds 0 0.00", Screen.ToString());
        }

        [Fact]
        public void Sale_above_the_card_limit_is_refused_and_leaves_the_batch()
        {
            Start();

            // 150 is above the card limit of 100. The refusal reaches FrontHost as a payment
            // failure, so Pay returns false, the reason is shown on screen, and nothing enters the
            // batch.
            Assert.False(Host.Pay(150m));
            Host.PressMenuButton(XReport);

            Assert.Contains("PAYMENT FAILED: Refusal", Screen.ToString());
            Assert.Contains("PROGRESS: X report: sales 0 0.00, refunds 0 0.00", Screen.ToString());
        }

        [Fact]
        public void Refund_is_taken_off_the_batch()
        {
            Start();

            // A refund of 5 counts as 1 refund of 5.00 and leaves the sales count at 0.
            Assert.True(Host.ReturnPayment(5m));
            Host.PressMenuButton(XReport);

            Assert.Contains("PROGRESS: X report: sales 0 0.00, refunds 1 5.00", Screen.ToString());
        }

        [Fact]
        public void Payment_without_a_pin_pad_fails_with_no_connection()
        {
            Start();
            // The PIN pad stops only after a successful start, so it is the payment that finds no
            // connection.
            PinPad.Dispose();

            Assert.False(Host.Pay(10m));
            Assert.Contains("PAYMENT FAILED: No connection to the PIN pad", Screen.ToString());
        }

        /// <summary>
        /// The tip button is registered only when EnableTipButton, which stays false, so the tip
        /// is entered through the container's own tip service, as the button would.
        /// </summary>
        [Fact]
        public void Tip_goes_into_the_next_sale_once_and_a_cancelled_dialog_keeps_it()
        {
            using var container = new DIContainer();
            var tip = container.Services.GetRequiredService<ITipButtonToPaymentScreen>();
            // The first dialog answers 5, and the second is cancelled (null) without dropping the
            // stored tip. The first sale of 10 then carries the tip as 15, and the second carries
            // none, giving 2 sales totalling 25.00.
            DialogAnswer = 5m;
            tip.AddTips(null, Host, Host, Guid.NewGuid());
            DialogAnswer = null;
            tip.AddTips(null, Host, Host, Guid.NewGuid());

            Host.Pay(10m);
            Host.Pay(10m);
            Host.PressMenuButton(XReport);

            Assert.Contains("PROGRESS: X report: sales 2 25.00, refunds 0 0.00", Screen.ToString());
        }

        [Fact]
        public void Cheque_clears_a_tip_left_over()
        {
            using var container = new DIContainer();
            DialogAnswer = 5m;
            container.Services.GetRequiredService<ITipButtonToPaymentScreen>().AddTips(null, Host, Host, Guid.NewGuid());

            // PrintCheque calls AfterChequePrinted on each registered cheque processor. The
            // pending tip of 5 is dropped there, so the next sale counts as 10.00 only.
            Host.PrintCheque();
            Host.Pay(10m);
            Host.PressMenuButton(XReport);

            Assert.Contains("PROGRESS: X report: sales 1 10.00, refunds 0 0.00", Screen.ToString());
        }
    }
}
