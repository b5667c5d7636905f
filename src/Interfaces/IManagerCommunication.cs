/*
 * Sends a string request and returns a reference-type response; the view manager is optional.
 */
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface IManagerCommunication
    {
        TResponse SendRequest<TResponse>(string request, IViewManager viewManager = null) where TResponse : class;
    }
}
