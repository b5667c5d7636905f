/*
 * Carries out each sale and refund as one PIN pad transaction. Pay and ReturnPayment both go
 * through DoTransaction, which builds the request line and sends it through the retry wrapper and
 * the communication manager. It then turns the final PosFinish message into either success or a
 * PaymentActionFailedException. Tips are added only to sales, and on approval the card read type
 * is shown to the cashier as a notification.
 */
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Devices;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.PaymentProcessor
{
    /// <summary>
    /// The card payment system: sales and refunds through the PIN pad. Anything but an approval
    /// fails the payment with the result's text.
    /// </summary>
    internal class PolcardPaymentProcessor : IPaymentProcessor
    {
        private readonly IPluginContextWrapper _pluginContext;
        private readonly ISettingsService _settings;
        private readonly ITipButtonToPaymentScreen _tipButton;
        private readonly IExecuteWithRetry _executeWithRetry;
        private readonly IManagerCommunication _communication;
        private readonly ILog _log;

        public PolcardPaymentProcessor(IPluginContextWrapper pluginContext,
            ISettingsService settings,
            ITipButtonToPaymentScreen tipButton,
            IManagerCommunication communication,
            IExecuteWithRetry executeWithRetry)
        {
            _pluginContext = pluginContext;
            _settings = settings;
            _tipButton = tipButton;
            _communication = communication;
            _executeWithRetry = executeWithRetry;
            _log = pluginContext.Log;
        }

        public string PaymentSystemKey => GlobalConst.NamePlugin;

        public string PaymentSystemName => Language.PaymentSystemName;

        /// <summary>
        /// Charges the sum plus the tip entered on the payment screen; the tip is taken once.
        /// </summary>
        public void Pay(decimal sum, IOrder order, IViewManager viewManager)
        {
            _log.StartMethod("sum", sum);
            // The tip is read and cleared before the PIN pad is contacted, so it is gone whatever
            // the outcome: a sum of 50.00 with a tip of 5.00 sends "|2811111|00|55.00|985|" with
            // the default currency.
            DoTransaction(ECRTransactionType.Sale, sum + _tipButton.GetAndResetTips(), viewManager);
            _log.FinishMethod();
        }

        public void ReturnPayment(decimal sum, IOrder order, IViewManager viewManager)
        {
            _log.StartMethod("sum", sum);
            // Refunds send the sum alone, with no tip added.
            DoTransaction(ECRTransactionType.CreditTransactionRefund, sum, viewManager);
            _log.FinishMethod();
        }

        private void DoTransaction(ECRTransactionType transactionType, decimal amount, IViewManager viewManager)
        {
            var transactionRequest = TransactionRequest.Create(transactionType, amount, _settings.CurrencyCode);
            _log.DebugInfo("transactionRequest is", transactionRequest);
            string stringRequest = transactionRequest.ToString();

            // SendRequest throws on PosError or when the final message is not PosFinish; a null
            // from the retry wrapper is reported as no connection.
            var response = _executeWithRetry.Execute(() => _communication.SendRequest<PosFinishResponse>(stringRequest, viewManager), viewManager);
            if (response == null)
            {
                throw new PaymentActionFailedException(Language.NoConnectionTodevice);
            }

            // Any other result, including the Error fallback for an unreadable code, fails the
            // payment with that result's wire text.
            if (response.AuthorizationResult != AuthorizationResultType.Approval)
            {
                throw new PaymentActionFailedException(response.AuthorizationResult.GetEnumMemberValue());
            }

            _pluginContext.Operation.AddNotificationMessage(response.CardRead.GetCardInfo(), GlobalConst.NamePlugin);
        }
    }
}
