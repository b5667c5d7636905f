// Stand-in for the card PIN pad (a device): starts PinPadServer on loopback.
// Usage: PinPad [port] [--limit AMOUNT]   (defaults: port 5150, card limit 10000.00)
using System;
using System.Globalization;
using System.Threading;
using PinPad;

int port = args.Length > 0 && int.TryParse(args[0], out var p) ? p : 5150;
int limitAt = Array.IndexOf(args, "--limit");
decimal cardLimit = limitAt >= 0 ? decimal.Parse(args[limitAt + 1], CultureInfo.InvariantCulture) : 10000m;

using var server = new PinPadServer(port, cardLimit);
server.Start();
Console.WriteLine($"PIN pad stand-in listening on 127.0.0.1:{server.Port}, card limit {cardLimit}");
Thread.Sleep(Timeout.Infinite);
