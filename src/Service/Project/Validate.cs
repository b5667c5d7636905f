/*
 * Checks whether the plugin can run. IsValidConfig uses reflection to read the public properties
 * declared on ISettingsService and reports each remaining property whose value on the settings
 * instance is null or empty when read as a string. IsValidConnection sends a hello request through
 * the retry wrapper and succeeds only when a response arrives with DiagnosticsStatus Ok. Both
 * methods return a bool and give a user-facing error text through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Text;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Requests;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Resources;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Extension;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project
{
    internal sealed class Validate : IValidate
    {
        private const string _logNullMessage = "is null or empty";
        private readonly ILog _log;
        private readonly IExecuteWithRetry _executeWithRetry;
        private readonly IManagerCommunication _communication;
        private readonly ISettingsService _settingsProvider;
        private readonly List<Type> _skipTypes;

        public Validate(IPluginContextWrapper pluginContext, ISettingsService settings, IManagerCommunication communication, IExecuteWithRetry executeWithRetry)
        {
            _executeWithRetry = executeWithRetry;
            _communication = communication;
            _settingsProvider = settings;
            _log = pluginContext.Log;
            // Matched by exact property type. A new setting of any other non-string type must be
            // added here, because its value is read with "as string" and would otherwise count as
            // empty.
            _skipTypes = new List<Type>(7)
            {
                typeof(int), typeof(double), typeof(bool),
                typeof(IEnumerable<string>), typeof(TimeSpan),
                typeof(DateTime), typeof(StringCollection)
            };
        }

        /// <summary>
        /// Check is empty some string setting 
        /// </summary>
        /// <returns> empty string, which is null or empty string collection</returns>
        private string CheckStringSetting()
        {
            _log.StartMethod();
            var sbError = new StringBuilder();
            // Reads the property list of the interface type, while the values come from the
            // injected settings instance.
            var properties = typeof(ISettingsService).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in properties)
            {
                string propName = prop.Name;
                if (!_skipTypes.Contains(prop.PropertyType))
                {
                    // Properties carrying an attribute whose type name equals
                    // GlobalConst.ConfigAttribute are only logged as a warning and never added to
                    // the error text.
                    if (prop.CustomAttributes.Any(a => a.AttributeType.Name == GlobalConst.ConfigAttribute))
                    {
                        _log.DebugWarn($"{propName} {_logNullMessage}");
                        continue;
                    }

                    if (string.IsNullOrEmpty(prop.GetValue(_settingsProvider) as string))
                    {
                        _log.DebugError($"{propName} {_logNullMessage}");
                        // Entries are appended with no separator between them. For example, two
                        // empty settings A and B give "A  <text>B  <text>".
                        sbError.Append(propName + "  " + Language.IsNullOrEmpty);
                    }
                }
            }
            _log.FinishMethod();
            return sbError.ToString();
        }

        /// <summary>
        /// Check is empty some string setting 
        /// </summary>
        /// <param name="error">empty string, which is null or empty string collection</param>
        /// <returns>True, if check pass</returns>
        public bool IsValidConfig(out string error)
        {
            _log.DebugInfo($"Start");
            error = CheckStringSetting();

            _log.DebugInfo($"_settingsProvider is :", _settingsProvider);

            // The configuration counts as valid only when no property was reported.
            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// Execute hello request by communication
        /// </summary>
        /// <param name="error">empty string, or Language.NoConnectionTodevice </param>
        /// <returns>True, if DiagnosticsStatus is Ok</returns>
        public bool IsValidConnection(out string error)
        {
            _log.StartMethod();
            error = string.Empty;
            string request = EcrHelloExtended.Create(false).ToString();
            // The request text is built once and resent on each retry. A null result after the
            // retries is treated as no connection.
            var response = _executeWithRetry.Execute(() => _communication.SendRequest<PosHelloResponse>(request));
            if (response == null)
            {
                error = Language.NoConnectionTodevice;
                _log.FinishMethod();
                return false;
            }
            // Any status other than Ok produces the same no-connection error as a missing
            // response.
            var result = response.DiagnosticsStatus == DiagnosticsStatusType.Ok;
            _log.FinishMethod("result", result);
            if (!result)
            {
                error = Language.NoConnectionTodevice;
            }
            return result;
        }
    }
}
