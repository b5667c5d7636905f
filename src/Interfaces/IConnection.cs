namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    /// <summary>
    /// Connection to the PIN pad. Connect must come before sending a request or reading a response.
    /// </summary>
    internal interface IConnection
    {
        /// <summary>
        /// Устанавливает соединение с сервером
        /// </summary>
        void Connect();

        /// <summary>
        /// Проверка соединения
        /// </summary>
        bool IsConnected();

        /// <summary>
        /// Отправляет запрос на сервер
        /// </summary>
        void SendRequest(string data);

        /// <summary>
        /// Получает ответ от сервера
        /// </summary>
        string GetResponse();

        /// <summary>
        /// Разрывает соединение с сервером
        /// </summary>
        void Disconnect();
    }
}
