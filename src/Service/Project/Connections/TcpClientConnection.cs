using System.IO;
using System.Net.Sockets;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project.Connections
{
    /// <summary>
    /// TCP connection to the PIN pad at ISettingsService.Ip:Port, one message a line. A PIN pad that
    /// stays silent past the read timeout ends the read with an IOException.
    /// </summary>
    internal class TcpClientConnection : IConnection
    {
        private const int READ_TIMEOUT_MILLISECONDS = 60000;

        private readonly ISettingsService _settings;
        private readonly ILog _log;
        private TcpClient _client;
        private StreamReader _reader;
        private StreamWriter _writer;

        public TcpClientConnection(IPluginContextWrapper pluginContextWrapper, ISettingsService settings)
        {
            _settings = settings;
            _log = pluginContextWrapper.Log;
        }

        public void Connect()
        {
            _log.StartMethod($"{_settings.Ip}:{_settings.Port}");
            _client = new TcpClient { ReceiveTimeout = READ_TIMEOUT_MILLISECONDS };
            _client.Connect(_settings.Ip, _settings.Port);
            var stream = _client.GetStream();
            _reader = new StreamReader(stream);
            _writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            _log.FinishMethod();
        }

        public bool IsConnected() => _client?.Connected == true;

        public void SendRequest(string data)
        {
            _log.StartMethod(data);
            _writer.WriteLine(data);
            _log.FinishMethod();
        }

        /// <summary>
        /// The next message; a connection closed by the PIN pad is an IOException too.
        /// </summary>
        public string GetResponse()
        {
            _log.StartMethod();
            var response = _reader.ReadLine() ?? throw new IOException("The PIN pad closed the connection");
            _log.FinishMethod(response);
            return response;
        }

        public void Disconnect()
        {
            _log.StartMethod();
            _client?.Dispose();
            _client = null;
            _log.FinishMethod();
        }
    }
}
