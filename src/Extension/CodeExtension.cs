using System;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Extension
{
    internal static class CodeExtension
    {
        /// <summary>
        /// Looks a terminal code up by value, so "0000" gives the member 0. A code that is not a
        /// number or names no member gives the Error member.
        /// </summary>
        public static TEnum ParseCode<TEnum>(this string code) where TEnum : struct, Enum
        {
            return int.TryParse(code, out var value) && Enum.IsDefined(typeof(TEnum), value)
                ? (TEnum)Enum.ToObject(typeof(TEnum), value)
                : Enum.Parse<TEnum>("Error");
        }
    }
}
