// Does the host's part, through the front end stand-in: loads the plug-in with its own config
// file, shows what the front end would show, and turns typed commands into button presses,
// payments, refunds and cheques. The plug-in's log goes to plugin.log.
using System;
using System.Globalization;
using System.IO;
using Resto.Front.Api.Host;
using Resto.Front.Api.PolcardECRPaymentPluginPL;

// Drives the plug-in from the console through FrontHost: the config path is set, the host and then
// the plug-in are built, and the plug-in's registrations are listed and typed commands turned into
// host calls only if it has not asked to stop. The config path must be set before anything reads
// System.Configuration, so that the plug-in's settings come from its own .dll.config.
AppContext.SetData("APP_CONFIG_FILE", Path.Combine(AppContext.BaseDirectory, "Resto.Front.Api.PolcardECRPaymentPluginPL.dll.config"));
using var log = new StreamWriter("plugin.log", append: true) { AutoFlush = true };
// The prompt callback parses the typed reply the same way as command amounts, so an empty or
// non-numeric reply gives null.
var host = new FrontHost(Console.Out, log, prompt =>
{
    Console.Write($"{prompt} ");
    return ParseAmount(Console.ReadLine());
});

var plugin = new PolcardPlugin();
// Checked as soon as the constructor has run, before anything is listed or pressed.
if (host.ShutdownRequested)
{
    Console.WriteLine("The plug-in asked to be shut down; the reason is in plugin.log.");
    plugin.Dispose();
    return;
}

for (int i = 0; i < host.MenuButtons.Count; i++)
{
    Console.WriteLine($"{i}: {host.MenuButtons[i].Caption}");
}
Console.WriteLine($"Payment system: {host.PaymentSystems[0].PaymentSystemName}; payment-screen buttons: {host.PaymentScreenButtons.Count}");
Console.WriteLine("Commands: a button's number, pay AMOUNT, refund AMOUNT, tip, cheque, quit");

string? line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The second word, if any, is the amount; "pay" or "refund" without a valid one falls through
    // to Unknown command.
    var amount = words.Length > 1 ? ParseAmount(words[1]) : null;
    switch (words.Length > 0 ? words[0] : string.Empty)
    {
        case "pay" when amount != null:
            Console.WriteLine(host.Pay(amount.Value) ? "Paid" : "Not paid");
            break;
        case "refund" when amount != null:
            Console.WriteLine(host.ReturnPayment(amount.Value) ? "Refunded" : "Not refunded");
            break;
        // Must stay above the plain tip case, which reads button 0.
        case "tip" when host.PaymentScreenButtons.Count == 0:
            Console.WriteLine("The plug-in registered no tip button.");
            break;
        case "tip":
            host.PressPaymentScreenButton(0);
            Console.WriteLine($"Button: {host.PaymentScreenButtons[0].Caption}");
            break;
        case "cheque":
            host.PrintCheque();
            Console.WriteLine("Cheque printed");
            break;
        // A number outside 0 to Count - 1 falls through to Unknown command.
        case var word when int.TryParse(word, out var index) && index >= 0 && index < host.MenuButtons.Count:
            host.PressMenuButton(index);
            break;
        default:
            Console.WriteLine("Unknown command");
            break;
    }
}

plugin.Dispose();

// Uses the invariant culture with NumberStyles.Number, so "1,250.50" gives 1250.50 whatever the
// machine's culture; null or unparsable text gives null.
static decimal? ParseAmount(string? text) =>
    decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : null;
