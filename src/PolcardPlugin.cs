/*
 * Runs the plugin's startup and checks that it can work before announcing a successful start. The
 * constructor sets a shared synchronization context, builds the dependency container and resolves
 * the validator from it. It then checks the license, the configuration and the terminal
 * connection, in that order. Any exception in these steps is caught: an error notification is
 * shown, the exception is logged and the host is asked to shut the plugin down, so construction
 * itself never throws.
 */
using System;
using System.IO.Ports;
using System.Reactive.Disposables;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project.Infrastructure;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL
{
    /// <summary>
    /// Поставщик внешней платежной системы Polcard
    /// </summary>
    [PluginLicenseModuleId(21103718)]
    public class PolcardPlugin : IFrontPlugin
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IValidate _validate;
        /// <summary>
        /// Owns the disposables whose lifetime matches the plugin, including the container; Dispose
        /// releases them all together.
        /// </summary>
        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();

        public PolcardPlugin()
        {
            PluginContext.Log.StartMethod();
            try
            {
                // Set first so that everything built afterwards on this thread sees
                // _mainSynchronizationContext as the current context.
                SynchronizationContext.SetSynchronizationContext(_mainSynchronizationContext);

                var defaultContainer = new DIContainer();
                _serviceProvider = defaultContainer.Services;
                _validate = _serviceProvider.GetRequiredService<IValidate>();

                // The container is registered before any check runs, so a failed check still
                // leaves it owned here and released by Dispose.
                _subscriptions.Add(defaultContainer);

                if (!LicenseValidate.IsLicenseValid())
                {
                    throw new PluginSettingsException(Language.DeveloperLicenseIsNotSupported);
                }

                // The first failing check ends the sequence, and its message goes inside the
                // exception to the log entry in the catch block.
                if (!_validate.IsValidConfig(out var message))
                {
                    throw new PluginSettingsException(message);
                }

                if (!_validate.IsValidConnection(out message))
                {
                    throw new PluginSettingsException(message);
                }

                PluginContext.Operations.AddNotificationMessage($"{Language.PluginStartedSuccessfully} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin);
                PluginContext.Log.DebugInfo($"Plugin {GlobalConst.NamePlugin} started successfully");
            }
            catch (Exception exception)
            {
                PluginContext.Operations.AddErrorMessage($"{Language.PluginFailedToStart} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin);
                PluginContext.Log.DebugError($"Plugin not started", exception);
                // Shutting down here, instead of rethrowing, keeps the failure inside the plugin
                // and lets the host stop it.
                PluginContext.Shutdown();
            }
        }

        public void Dispose() => _subscriptions.Dispose();

        /// <summary>
        /// Static, so every plugin instance and later code share this single context object.
        /// </summary>
        internal static readonly SynchronizationContext _mainSynchronizationContext = new SynchronizationContext();
    }
}
