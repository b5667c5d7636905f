using System;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    /// <summary>
    /// Sends a request over the open connection and reads messages until the final one. PIN pad
    /// display and wait texts go to the progress bar, stop-display clears it, and PosError ends the
    /// call with an exception.
    /// </summary>
    internal class ManagerCommunication : IManagerCommunication
    {
        private readonly IConnection _connection;
        private readonly ILog _log;

        public ManagerCommunication(IPluginContextWrapper pluginContextWrapper, IConnection connection)
        {
            _connection = connection;
            _log = pluginContextWrapper.Log;
        }

        /// <summary>
        /// TResponse is built from the final message by its constructor taking that message.
        /// </summary>
        public TResponse SendRequest<TResponse>(string request, IViewManager viewManager = null) where TResponse : class
        {
            _log.StartMethod(request);
            _connection.SendRequest(request);
            while (true)
            {
                var message = _connection.GetResponse();
                var fields = PinPadResponse.SplitFields(message);
                switch (fields[0].ParseCode<ResponseType>())
                {
                    case ResponseType.PinPadDisplay:
                    case ResponseType.PinPadWait:
                        viewManager?.ChangeProgressBarMessage(fields.Length > 1 ? fields[1] : string.Empty);
                        break;
                    case ResponseType.PinPadStopDisplay:
                        viewManager?.ChangeProgressBarMessage(string.Empty);
                        break;
                    case ResponseType.PosError:
                        throw new InvalidOperationException($"PIN pad error: {message}");
                    default:
                        var response = (TResponse)Activator.CreateInstance(typeof(TResponse), message);
                        _log.FinishMethod("response is", response);
                        return response;
                }
            }
        }
    }
}
