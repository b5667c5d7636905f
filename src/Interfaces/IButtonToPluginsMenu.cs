using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    /// <summary>
    /// Adds the terminal commands to the front end's plugins menu.
    /// </summary>
    internal interface IButtonToPluginsMenu
    {
        /// <summary>
        /// Создает кнопку "Выполнить Z отчет" в меню Плагинов
        /// </summary>
        void AddZReport(IViewManager vm, IReceiptPrinter printer);

        /// <summary>
        /// Создает кнопку "Выполнить X отчет" в меню Плагинов
        /// </summary>
        void AddXReport(IViewManager vm, IReceiptPrinter printer);

        /// <summary>
        /// Создает кнопку "Проверка соеденения" в меню Плагинов
        /// </summary>
        void CheckingTheConnection(IViewManager vm, IReceiptPrinter printer);
    }
}
