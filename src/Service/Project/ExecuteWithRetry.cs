/*
 * Runs a terminal call inside a connect/disconnect pair and retries it up to three times when the
 * terminal reports I/O or socket errors. Each attempt connects, invokes the call and always
 * disconnects in finally. After a failure it updates the progress bar, if one is given, and waits
 * longer before each new attempt. When the attempts run out, or on any other exception, it returns
 * default.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal class ExecuteWithRetry : IExecuteWithRetry
    {
        private readonly IConnection _connection;
        private readonly ILog _log;

        const int MILLISECOND_AWAIT = 500;
        /// <summary>
        /// Total number of attempts, counting the first one; it is not a count of extra retries.
        /// </summary>
        const int MAX_COUNTER = 3;

        public ExecuteWithRetry(IPluginContextWrapper pluginContextWrapper,
            IConnection connection)
        {
            _connection = connection;
            _log = pluginContextWrapper.Log;
        }

        /// <summary>
        /// Returns the call's result on the first success, otherwise default, which is null for
        /// reference types.
        /// </summary>
        public TResponse? Execute<TResponse>(Func<TResponse?> func, IViewManager viewManager = null)
        {
            _log.StartMethod();

            int counter = 0;
            string message = string.Empty;
            do
            {
                try
                {
                    _connection.Connect();
                    var result = func.Invoke();
                    _log.FinishMethod();
                    return result;
                }
                catch (IOException exception)
                {
                    _log.DebugError(exception);
                }
                catch (SocketException exception)
                {
                    // Only a timeout changes the message shown to the user; other socket errors
                    // keep the text from an earlier timeout, or empty text.
                    if (exception.SocketErrorCode == SocketError.TimedOut)
                    {
                        message = exception.Message;
                    }

                    _log.DebugError(exception);
                }
                catch (Exception exception)
                {
                    _log.DebugError(exception);
                    return default;
                }
                finally
                {
                    _connection.Disconnect();
                }

                counter++;

                if (viewManager != null)
                {
                    viewManager.ChangeProgressBarMessage($"{Language.TerminalBusy} {message}");
                }

                _log.DebugInfo($"Attempt {counter}: The terminal is busy. We are reattempting your operation. Please wait a moment.");
                // The wait grows with each attempt: 500 ms after the first failure, 1000 ms after
                // the second and 1500 ms after the third, and that last wait comes just before the
                // method gives up.
                Thread.Sleep(MILLISECOND_AWAIT * counter);

            } while (counter < MAX_COUNTER);

            _log.FinishMethod("result is null");
            return default;
        }
    }
}
