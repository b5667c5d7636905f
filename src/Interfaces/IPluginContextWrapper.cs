/*
 * Bundles the log, operation, plugin integration and notification services as read-only
 * properties.
 */
namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface IPluginContextWrapper
    {
        ILog Log { get; }
        IOperationService Operation { get; }
        IPluginIntegrationService PluginIntegrationService { get; }
        INotificationService NotificationService { get; }
    }
}
