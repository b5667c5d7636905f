/*
 * Extension methods on ILog that begin each entry with the calling file, line and member, captured
 * through caller-info attributes, and then add text or data. Start and finish markers, info,
 * warnings and errors all pass through BaseMessage and LogMessage, so every entry shares one
 * layout. Objects are written as indented JSON using one shared settings instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Extension
{
    internal static class PluginLog
    {
        private const string StartFunction = "Start";
        private const string FinishFunction = "Finish";

        /// <summary>
        /// Ignoring reference loops lets object graphs that point back at themselves be logged
        /// instead of throwing. The StringEnumConverter writes enums as their EnumMember text, so
        /// an ECRTransactionType logs as its code.
        /// </summary>
        private static readonly JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Formatting = Formatting.Indented,
            Converters = new List<JsonConverter> { new StringEnumConverter() }
        };


        public static void StartMethod(this ILog log,
            string text = "",
            object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                Message(StartFunction, text, data), log.Info);
        }

        public static void FinishMethod(this ILog log,
            string text = "",
            object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                Message(FinishFunction, text, data), log.Info);
        }

        public static void DebugInfo(this ILog log,
            string text = "",
            object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}:{Serialize(data)}", log.Info);
        }

        public static void DebugWarn(this ILog log,
            string text = "",
            object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}:{Serialize(data)}", log.Warn);
        }

        public static void DebugError(this ILog log,
            string text,
            Exception ex,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            // When there is no inner exception its message is empty, so the entry has a blank line
            // between the message and the stack trace.
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                text + ": ERROR: " + ex.Message + Environment.NewLine + ex.InnerException?.Message
                + Environment.NewLine + " StackTrace: " + ex?.StackTrace, log.Error);
        }

        /// <summary>
        /// This overload is chosen when only an exception is passed. A string plus an exception
        /// goes to the overload above, because Exception is a closer match than object.
        /// </summary>
        public static void DebugError(this ILog log,
            Exception ex,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                "ERROR: " + ex.Message + Environment.NewLine + ex.InnerException?.Message + "  "
                + Environment.NewLine + "     StackTrace: " + ex?.StackTrace, log.Error);
        }

        public static void DebugError(this ILog log,
            string errorText = "",
            object data = null,
            [CallerMemberName] string functionName = "",
            [CallerLineNumber] long lineNumber = 0,
            [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), $"{errorText}: ERROR: {errorText}:{Serialize(data)}", log.Error);
        }

        private static string Serialize(object data)
        {
            // The leading newline places the JSON under the header line. Null data adds nothing,
            // so DebugInfo output with no data ends in a bare colon.
            return data == null ? string.Empty : "\n" + JsonConvert.SerializeObject(data, _jsonSerializerSettings);
        }

        private static void LogMessage(string baseMessage, string content, Action<string> logMethod)
        {
            // A null delegate is skipped without throwing.
            logMethod?.Invoke(baseMessage + " :: " + content);
        }

        private static string BaseMessage(string functionName, long lineNumber, string filename) =>
            string.Format("(File: {0}, line {1}), Function:: {2}", Path.GetFileName(filename), lineNumber, functionName);

        private static string Message(string function, string text, object data)
        {
            string mes = string.Empty;
            if (data != null)
            {
                // Byte arrays print as spaced hex, so {0x02, 0x1F} becomes "02 1F". Other objects
                // print their type name, then "is:", then their JSON.
                if (data is byte[] dataByte)
                    mes = BitConverter.ToString(dataByte).Replace('-', ' ');
                else
                    mes = $"{data.GetType()} is:{Serialize(data)}";
            }

            return function + ":: " + text + ": " + mes;
        }
    }
}
