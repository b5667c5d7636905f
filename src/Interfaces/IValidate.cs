/*
 * Two checks, each returning success and passing an error message back through an out parameter.
 */
namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces
{
    internal interface IValidate
    {
        bool IsValidConfig(out string error);
        bool IsValidConnection(out string error);
    }
}
