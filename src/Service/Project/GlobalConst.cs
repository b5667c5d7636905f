/*
 * Holds shared constants: the plugin name, taken from the executing assembly's name, and an
 * attribute name.
 */
using System.Reflection;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal class GlobalConst
    {
        internal static readonly string NamePlugin = Assembly.GetExecutingAssembly().GetName().Name!;
        internal const string ConfigAttribute = "NullableAttribute";
    }
}
