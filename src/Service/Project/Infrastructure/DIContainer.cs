/*
 * Builds the plugin's dependency-injection container. The constructor registers the services as
 * singletons and Subscription as a hosted service, builds the ServiceProvider, then calls
 * StartHost on it. Dispose undoes this by calling StopHost and then disposing the provider. An
 * exception from either step is logged rather than thrown.
 */
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.Devices;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.ChequeTaskProcessors;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.PaymentProcessor;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project.Connections;
using System;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project.Infrastructure
{
    internal class DIContainer : IDisposable
    {
        /// <summary>
        /// The provider that resolves and owns every registered singleton; it exists only after the
        /// constructor has finished registering.
        /// </summary>
        internal readonly ServiceProvider Services;
        private readonly ILog _log = PluginContext.Log;
        
        internal DIContainer()
        {
            var services = new ServiceCollection();
            RegisterServices(services);
            Services = services.BuildServiceProvider();
            // Runs after BuildServiceProvider because it works on the built provider, not on the
            // collection.
            Services.StartHost();
        }

        /// <summary>
        /// Each interface gets exactly one shared instance per container, so all consumers see the
        /// same state.
        /// </summary>
        private void RegisterServices(IServiceCollection services)
        {            
            services.AddSingleton<ITipButtonToPaymentScreen, TipButtonToPaymentScreen>();
            services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();           
            services.AddSingleton<IManagerCommunication, ManagerCommunication>();
            services.AddSingleton<IChequeTaskProcessor, ChequeTaskProcessor>();
            services.AddSingleton<IPaymentProcessor, PolcardPaymentProcessor>();           
            services.AddSingleton<IButtonToPluginsMenu, ButtonToPluginsMenu>();
            services.AddSingleton<IExecuteWithRetry, ExecuteWithRetry>();
            services.AddSingleton<ISettingsService, SettingsService>();
            services.AddSingleton<IConnection, TcpClientConnection>();
            services.AddSingleton<IValidate, Validate>();
            services.AddHostedService<Subscription>();
            services.AddSingleton<IReport, Report>();
        }

        public void Dispose()
        {
            try
            {
                Services.StopHost();
            }
            catch (Exception ex)
            {
                _log.DebugError(ex);
            }
            // Disposal has its own try block, so a failure in StopHost cannot keep the provider
            // from being disposed.
            try
            {
                Services.Dispose();
            }
            catch (Exception ex)
            {
                _log.DebugError(ex);
            }
        }
    }
}
