// Stand-in for the card PIN pad (a device): a small TCP server on loopback that answers the
// plug-in's requests from what it is sent. One message a line, fields between pipes, message id
// first. It keeps a batch of approved sales and refunds, reports it, and refuses a sale above its
// card limit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace PinPad
{
    public sealed class PinPadServer : IDisposable
    {
        private const string HelloRequest = "2841111";
        private const string XReportRequest = "2885111";
        private const string ZReportRequest = "2881111";
        private const string TransactionRequest = "2811111";
        private const string Sale = "00";
        private const string Refund = "20";

        private const string PinPadDisplay = "2820010";
        private const string PinPadWait = "2830110";
        private const string PinPadStopDisplay = "2820110";
        private const string PosHello = "2840000";
        private const string PosFinish = "2810000";
        private const string PosXReportFinish = "2880500";
        private const string PosZReportFinish = "2880300";
        private const string PosError = "2830010";

        private const string DiagnosticsOk = "0";
        private const string Approval = "0000";
        private const string Refusal = "1000";
        private const string EmvCardInIccReader = "3";

        private readonly TcpListener _listener;
        private readonly decimal _cardLimit;
        private readonly object _batchLock = new();
        private int _saleCount, _refundCount;
        private decimal _saleTotal, _refundTotal;

        public PinPadServer(int port, decimal cardLimit)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _cardLimit = cardLimit;
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start()
        {
            _listener.Start();
            _ = AcceptAsync();
        }

        public void Dispose() => _listener.Stop();

        private async Task AcceptAsync()
        {
            try
            {
                while (true)
                {
                    var client = await _listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            }
            catch (Exception exception) when (exception is SocketException or ObjectDisposedException)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
                    string? request;
                    while ((request = reader.ReadLine()) != null)
                    {
                        Console.WriteLine($"<- {request}");
                        foreach (var reply in Answer(request.Trim('|').Split('|')))
                        {
                            Console.WriteLine($"-> {reply}");
                            writer.WriteLine(reply);
                        }
                    }
                }
                catch (IOException)
                {
                    // The plug-in went away.
                }
            }
        }

        private List<string> Answer(string[] fields)
        {
            lock (_batchLock)
            {
                switch (fields[0])
                {
                    case HelloRequest:
                        return [Message(PosHello, DiagnosticsOk)];
                    case XReportRequest:
                        return Report("X report", PosXReportFinish);
                    case ZReportRequest:
                        var replies = Report("Z report", PosZReportFinish);
                        _saleCount = _refundCount = 0;
                        _saleTotal = _refundTotal = 0;
                        return replies;
                    case TransactionRequest when fields.Length >= 4 && (fields[1] == Sale || fields[1] == Refund):
                        return Transaction(fields[1], decimal.Parse(fields[2], CultureInfo.InvariantCulture), fields[3]);
                    default:
                        return [Message(PosError, $"Unsupported request {string.Join(" ", fields)}")];
                }
            }
        }

        private List<string> Report(string name, string finishId) =>
        [
            Message(PinPadDisplay, $"{name}: sales {_saleCount} {Amount(_saleTotal)}, refunds {_refundCount} {Amount(_refundTotal)}"),
            Message(finishId, _saleCount.ToString(), Amount(_saleTotal), _refundCount.ToString(), Amount(_refundTotal))
        ];

        private List<string> Transaction(string type, decimal amount, string currencyCode)
        {
            var replies = new List<string>
            {
                Message(PinPadDisplay, $"Insert card: {Amount(amount)} {currencyCode}"),
                Message(PinPadWait, "Authorizing"),
                Message(PinPadStopDisplay)
            };
            if (type == Sale && amount > _cardLimit)
            {
                replies.Add(Message(PosFinish, Refusal, EmvCardInIccReader));
                return replies;
            }

            if (type == Sale)
            {
                _saleCount++;
                _saleTotal += amount;
            }
            else
            {
                _refundCount++;
                _refundTotal += amount;
            }

            replies.Add(Message(PosFinish, Approval, EmvCardInIccReader));
            return replies;
        }

        private static string Amount(decimal amount) => amount.ToString("F2", CultureInfo.InvariantCulture);

        private static string Message(params string[] fields) => "|" + string.Join("|", fields) + "|";
    }
}
