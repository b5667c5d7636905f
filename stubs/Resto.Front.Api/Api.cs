// Stand-in for the POS front end (the host program): the plug-in API contracts, with only the
// members that the plug-in calls. FrontHost implements them.
using System;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Devices;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    /// <summary>What the host hands to the plug-in, read through static members.</summary>
    public static class PluginContext
    {
        internal static Host.FrontHost Host { get; set; } = null!;

        public static ILog Log => Host;
        public static IOperationService Operations => Host;
        public static IPluginIntegrationService Integration => Host;
        public static INotificationService Notifications => Host;

        /// <summary>The plug-in asks the host to stop it.</summary>
        public static void Shutdown() => Host.ShutdownRequested = true;
    }

    public interface IFrontPlugin : IDisposable
    {
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
    }

    public interface IOperationService
    {
        void AddNotificationMessage(string message, string source);
        void AddErrorMessage(string message, string source);
        IDisposable RegisterPaymentSystem(IPaymentProcessor paymentProcessor);
        IDisposable RegisterChequeTaskProcessor(IChequeTaskProcessor chequeTaskProcessor);

        /// <summary>The callback gets the order, the host's services and the id the host gave the button.</summary>
        IDisposable AddButtonToPaymentScreen(string caption, bool isChecked, string iconGeometry,
            Action<IOrder, IOperationService, IViewManager, Guid> callback);

        void UpdatePaymentScreenButtonState(Guid buttonId, string caption, bool isChecked);
    }

    public interface IPluginIntegrationService
    {
        /// <summary>Adds a button to the plugins menu.</summary>
        IDisposable AddButton(string caption, Action<IViewManager, IReceiptPrinter> callback);
    }

    public interface INotificationService
    {
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.Exceptions
{
    public class PluginSettingsException(string message) : Exception(message);

    /// <summary>Thrown by a payment system: the host shows the message and the order stays unpaid.</summary>
    public class PaymentActionFailedException(string message) : Exception(message);
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
    }
}

namespace Resto.Front.Api.Data.View
{
    public enum NumericInputMode
    {
        None,
        Decimal
    }

    public class ExtendedInputDialogSettings
    {
        public decimal DefaultDecimalValue { get; set; }
        public NumericInputMode NumericInputMode { get; set; }
    }

    public interface IInputDialogResult
    {
    }

    public class DecimalInputDialogResult(decimal value) : IInputDialogResult
    {
        public decimal Decimal { get; } = value;
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        void ChangeProgressBarMessage(string message);

        /// <summary>Null when the user cancels.</summary>
        Data.View.IInputDialogResult? ShowExtendedInputDialog(string title, string message, Data.View.ExtendedInputDialogSettings settings);
    }

    public interface IReceiptPrinter
    {
    }
}

namespace Resto.Front.Api.Devices
{
    /// <summary>A payment system the host pays and refunds through.</summary>
    public interface IPaymentProcessor
    {
        string PaymentSystemKey { get; }
        string PaymentSystemName { get; }

        /// <summary>Throws PaymentActionFailedException when the payment fails.</summary>
        void Pay(decimal sum, IOrder order, IViewManager viewManager);
        void ReturnPayment(decimal sum, IOrder order, IViewManager viewManager);
    }

    public interface IChequeTaskProcessor
    {
        /// <summary>Called by the host after it has printed a cheque.</summary>
        void AfterChequePrinted();
    }
}
