/*
 * Reads the EnumMember text of an enum value by reflection; for example,
 * ECRTransactionType.CardVerification gives "06". If there is no attribute, or the value is
 * undefined so that ToString gives a number matching no member, ToString is returned.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Extension
{
    internal static class EnumExtension
    {
        public static string GetEnumMemberValue(this Enum value)
        {
            MemberInfo[] memberInfo = value.GetType().GetMember(value.ToString());
            if (memberInfo.Length > 0)
            {
                object[] attrs = memberInfo[0].GetCustomAttributes(typeof(EnumMemberAttribute), false);
                if (attrs.Length > 0)
                {
                    return ((EnumMemberAttribute)attrs[0]).Value;
                }
            }

            return value.ToString();
        }
    }
}
