namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    /// <summary>
    /// The plugin's own start and stop contract, driven by StartHost and StopHost.
    /// </summary>
    internal interface IHostedService
    {
        /// <summary>
        /// Starts the host
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the host
        /// </summary>
        void Stop();
    }
}
