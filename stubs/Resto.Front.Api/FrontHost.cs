// Stand-in for the POS front end (the host program): the working part of a host that the example
// and the tests share. It keeps what a plug-in registers so that it can be pressed and called,
// writes what the host would show to one writer and the plug-in's log to another, and answers
// input dialogs through the function it is given.
using System;
using System.Collections.Generic;
using System.IO;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.Devices;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.Host
{
    public sealed class FrontHost : ILog, IOperationService, IPluginIntegrationService, INotificationService, IViewManager, IReceiptPrinter
    {
        public sealed record MenuButton(string Caption, Action<IViewManager, IReceiptPrinter> Callback);

        public sealed record PaymentScreenButton(Guid Id, string Caption, bool IsChecked,
            Action<IOrder, IOperationService, IViewManager, Guid> Callback);

        private sealed class Order : IOrder
        {
        }

        private readonly TextWriter _screen;
        private readonly TextWriter _log;
        private readonly Func<string, decimal?> _inputDialog;

        public List<MenuButton> MenuButtons { get; } = new();
        public List<PaymentScreenButton> PaymentScreenButtons { get; } = new();
        public List<IPaymentProcessor> PaymentSystems { get; } = new();
        public List<IChequeTaskProcessor> ChequeTaskProcessors { get; } = new();
        public bool ShutdownRequested { get; internal set; }

        /// <summary>Becomes the host that PluginContext serves to plug-ins created after it.</summary>
        public FrontHost(TextWriter screen, TextWriter log, Func<string, decimal?> inputDialog)
        {
            _screen = screen;
            _log = log;
            _inputDialog = inputDialog;
            PluginContext.Host = this;
        }

        public void PressMenuButton(int index) => MenuButtons[index].Callback(this, this);

        public void PressPaymentScreenButton(int index)
        {
            var button = PaymentScreenButtons[index];
            button.Callback(new Order(), this, this, button.Id);
        }

        /// <summary>Pays through the first registered payment system; false, with the reason shown, when it fails.</summary>
        public bool Pay(decimal sum) => Run(payment => payment.Pay(sum, new Order(), this));

        public bool ReturnPayment(decimal sum) => Run(payment => payment.ReturnPayment(sum, new Order(), this));

        public void PrintCheque() => ChequeTaskProcessors.ForEach(processor => processor.AfterChequePrinted());

        private bool Run(Action<IPaymentProcessor> action)
        {
            try
            {
                action(PaymentSystems[0]);
                return true;
            }
            catch (PaymentActionFailedException exception)
            {
                _screen.WriteLine($"PAYMENT FAILED: {exception.Message}");
                return false;
            }
        }

        public void Info(string message) => _log.WriteLine($"INFO {message}");
        public void Warn(string message) => _log.WriteLine($"WARN {message}");
        public void Error(string message) => _log.WriteLine($"ERROR {message}");

        public void AddNotificationMessage(string message, string source) => _screen.WriteLine($"NOTIFICATION: {message}");
        public void AddErrorMessage(string message, string source) => _screen.WriteLine($"ERROR: {message}");
        public void ChangeProgressBarMessage(string message) => _screen.WriteLine($"PROGRESS: {message}");

        /// <summary>
        /// The settings argument is ignored and any answer comes back as a decimal result. The real
        /// front end builds the dialog from the settings and can return other kinds of result.
        /// </summary>
        public IInputDialogResult? ShowExtendedInputDialog(string title, string message, ExtendedInputDialogSettings settings) =>
            _inputDialog($"{title}: {message}") is decimal value ? new DecimalInputDialogResult(value) : null;

        public IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor) => Keep(PaymentSystems, paymentProcessor);

        public IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor) =>
            Keep(ChequeTaskProcessors, chequeTaskProcessor);

        public IDisposable AddButton(string caption, Action<IViewManager, IReceiptPrinter> callback) =>
            Keep(MenuButtons, new MenuButton(caption, callback));

        /// <summary>
        /// The icon geometry is dropped here, while the real front end draws it on the button.
        /// </summary>
        public IDisposable AddButtonToPaymentScreen(string caption, bool isChecked, string iconGeometry,
            Action<IOrder, IOperationService, IViewManager, Guid> callback) =>
            Keep(PaymentScreenButtons, new PaymentScreenButton(Guid.NewGuid(), caption, isChecked, callback));

        public void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool isChecked)
        {
            var index = PaymentScreenButtons.FindIndex(button => button.Id == buttonId);
            if (index >= 0)
            {
                PaymentScreenButtons[index] = PaymentScreenButtons[index] with { Caption = caption, IsChecked = isChecked };
            }
        }

        private static IDisposable Keep<T>(List<T> registrations, T item)
        {
            registrations.Add(item);
            return new Registration(() => registrations.Remove(item));
        }

        private sealed class Registration(Action remove) : IDisposable
        {
            public void Dispose() => remove();
        }
    }
}
