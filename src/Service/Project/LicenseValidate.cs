/*
 * Supplies the license check used at plugin start; as written it always reports valid.
 */
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project.Infrastructure;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal static class LicenseValidate
    {
        public static bool IsLicenseValid() => true;
    }
}
