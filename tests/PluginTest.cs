using System;
using System.IO;
using PinPad;
using Resto.Front.Api.Host;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Properties;
using Xunit;

// PluginContext is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Tests
{
    /// <summary>
    /// The host stand-in and the stand-in PIN pad (card limit 100) on loopback, with the plug-in's
    /// settings pointing at it, as a host with an installed plug-in would have them.
    /// </summary>
    public abstract class PluginTest : IDisposable
    {
        protected readonly StringWriter Screen = new StringWriter { NewLine = "\n" };
        protected readonly StringWriter Log = new StringWriter();
        protected readonly PinPadServer PinPad = new PinPadServer(0, 100m);
        protected readonly FrontHost Host;
        protected decimal? DialogAnswer;
        protected PolcardPlugin Plugin;

        static PluginTest() =>
            AppContext.SetData("APP_CONFIG_FILE", Path.Combine(AppContext.BaseDirectory, "Resto.Front.Api.PolcardECRPaymentPluginPL.dll.config"));

        protected PluginTest()
        {
            PinPad.Start();
            Settings.Default["Ip"] = "127.0.0.1";
            Settings.Default["Port"] = PinPad.Port;
            Host = new FrontHost(Screen, Log, _ => DialogAnswer);
        }

        protected PolcardPlugin Start() => Plugin = new PolcardPlugin();

        public void Dispose()
        {
            Plugin?.Dispose();
            PinPad.Dispose();
        }
    }
}
