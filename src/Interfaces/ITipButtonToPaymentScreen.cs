/*
 * Declares a tip button contract: an icon string, a decimal tip amount, adding tips for an order
 * and button id, and two reset calls.
 */
using System;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface ITipButtonToPaymentScreen
    {
        string IconLoyalty { get; }

        decimal Tips { get; }

        void AddTips(IOrder order, IOperationService os, IViewManager vm, Guid buttonId);

        decimal GetAndResetTips();

        void ResetTips();
    }
}
