/*
 * Runs a supplied function and returns its result; the view manager is optional.
 */
using System;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface IExecuteWithRetry
    {
        TResponse Execute<TResponse>(Func<TResponse> func, IViewManager viewManager = null);
    }
}
