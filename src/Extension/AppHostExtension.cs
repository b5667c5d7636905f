/*
 * Registers IHostedService implementations in the dependency-injection container, then starts or
 * stops all of them from the built provider.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Extension
{
    internal static class AppHostExtension
    {
        public static IServiceCollection AddHostedService<THostedService>(this IServiceCollection services) where THostedService : class, IHostedService
        {
            if (services == null)
            {
                throw new ArgumentNullException();
            }

            // TryAddEnumerable skips a registration whose implementation type is already present,
            // so adding the same service twice still yields one instance.
            services.TryAddEnumerable(ServiceDescriptor.Singleton<IHostedService, THostedService>());
            return services;
        }

        public static void StartHost(this IServiceProvider services)
        {
            // Services start in registration order. If one Start throws, the loop ends and later
            // services are left unstarted.
            foreach (var hostedService in services.GetServices<IHostedService>())
            {
                hostedService.Start();
            }
        }

        public static void StopHost(this IServiceProvider services)
        {
            foreach (var hostedService in services.GetServices<IHostedService>().Reverse())
            {
                hostedService.Stop();
            }
        }
    }
}
