/*
 * Ties the plug-in's services to the front end. Start registers three plugins-menu buttons, the
 * payment system, the cheque task processor and, when enabled in settings, the payment-screen tip
 * button, keeping every returned registration in one CompositeDisposable. Stop disposes that
 * container, which removes them all at once. A CompositeDisposable disposes anything added after
 * it has itself been disposed, so a Start after Stop would undo each registration straight away;
 * call Start once, then Stop.
 */
using System.Reactive.Disposables;
using Resto.Front.Api.Devices;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    /// <summary>
    /// Registers the plug-in's buttons, payment system and cheque task processor with the front end
    /// on Start, and removes them all on Stop.
    /// </summary>
    internal class Subscription : IHostedService
    {
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();
        private readonly IPluginContextWrapper _pluginContext;
        private readonly IButtonToPluginsMenu _buttonToPluginsMenu;
        private readonly IPaymentProcessor _paymentProcessor;
        private readonly IChequeTaskProcessor _chequeTaskProcessor;
        private readonly ITipButtonToPaymentScreen _tipButton;
        private readonly ISettingsService _settings;
        private readonly ILog _log;

        public Subscription(IPluginContextWrapper pluginContext,
            IButtonToPluginsMenu buttonToPluginsMenu,
            IPaymentProcessor paymentProcessor,
            IChequeTaskProcessor chequeTaskProcessor,
            ITipButtonToPaymentScreen tipButton,
            ISettingsService settings)
        {
            _pluginContext = pluginContext;
            _buttonToPluginsMenu = buttonToPluginsMenu;
            _paymentProcessor = paymentProcessor;
            _chequeTaskProcessor = chequeTaskProcessor;
            _tipButton = tipButton;
            _settings = settings;
            _log = pluginContext.Log;
        }

        public void Start()
        {
            _log.StartMethod();
            var integration = _pluginContext.PluginIntegrationService;
            _subscriptions.Add(integration.AddButton(Language.ZReport, _buttonToPluginsMenu.AddZReport));
            _subscriptions.Add(integration.AddButton(Language.XReport, _buttonToPluginsMenu.AddXReport));
            _subscriptions.Add(integration.AddButton(Language.CheckConnection, _buttonToPluginsMenu.CheckingTheConnection));
            _subscriptions.Add(_pluginContext.Operation.RegisterPaymentSystem(_paymentProcessor));
            _subscriptions.Add(_pluginContext.Operation.RegisterChequeTaskProcessor(_chequeTaskProcessor));
            // With the setting off, the tip button is never registered, so the host shows none and
            // AddTips is never called from the payment screen.
            if (_settings.EnableTipButton)
            {
                // The button starts unchecked; when it is pressed, the host calls AddTips with the
                // order, its services, the view manager and the button's id.
                _subscriptions.Add(_pluginContext.Operation.AddButtonToPaymentScreen(Language.Tip, false, _tipButton.IconLoyalty, _tipButton.AddTips));
            }
            _log.FinishMethod();
        }

        public void Stop()
        {
            _log.StartMethod();
            _subscriptions.Dispose();
            _log.FinishMethod();
        }
    }
}
