/*
 * Switches on a static UI Automation setting in DevExpress WinForms through reflection, so this
 * code needs no compile-time reference to DevExpress. The entry point builds a logger that writes
 * only to debugger output and then calls the setter. The setter resolves both types by
 * assembly-qualified name, parses the enum value, assigns the static property and returns whether
 * it succeeded. Any exception is logged and swallowed instead of rethrown.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

namespace DevExpressFix
{
    public class DevExpressActivateUIAutomation
    {
        public class Logging
        {
            private string logFilePath;
            private bool performLogging;

            [DllImport("kernel32.dll", EntryPoint = "OutputDebugString")]
            private static extern void OutputDebugString(string lpOutputString);

            internal Logging(string logFilePath, bool performLogging)
            {
                this.logFilePath = logFilePath;
                this.performLogging = performLogging;
            }

            internal void DebugMessage(string message)
            {
                // Debugger output is always sent; the file line is appended only when logging is
                // on and a non-empty path was given.
                OutputDebugString("### [Target Injection] " + message);
                if (performLogging && !string.IsNullOrEmpty(logFilePath))
                    File.AppendAllText(logFilePath, $"{DateTime.Now.ToString("MMddyyyy-hh:mm:ss")}###{message}{Environment.NewLine}");
            }
        }

        public static bool SetUseUIAutomationProperty(bool value, Logging logger)
        {
            bool success = false;
            try
            {
                // Type.GetType with an assembly-qualified name yields null when the type is not
                // found, and the null checks below branch on that.
                var settingsType = Type.GetType("DevExpress.XtraEditors.WindowsFormsSettings, DevExpress.Utils");
                var defaultBooleanType = Type.GetType("DevExpress.Utils.DefaultBoolean, DevExpress.Data");

                if (settingsType != null)
                {
                    logger.DebugMessage("found settingsType!!!!");
                }
                else
                {
                    logger.DebugMessage("not found settingsType!!!!");
                }

                if (defaultBooleanType != null)
                {
                    logger.DebugMessage("found defaultBooleanType!!!!");
                }
                else
                {
                    logger.DebugMessage("not found defaultBooleanType!!!!");
                }

                if (settingsType != null && defaultBooleanType != null)
                {
                    // Only a public static property matches these flags, so an instance property
                    // of the same name would leave propertyInfo null.
                    var propertyInfo = settingsType.GetProperty("UseUIAutomation", BindingFlags.Static | BindingFlags.Public);
                    if (propertyInfo != null && propertyInfo.CanWrite)
                    {
                        // The enum member is looked up by name, so true becomes "True"; a missing
                        // member name throws and lands in the catch below.
                        object enumValue = Enum.Parse(defaultBooleanType, value ? "True" : "False");
                        // The target is null because the property is static.
                        propertyInfo.SetValue(null, enumValue);
                        success = true;
                        logger.DebugMessage("WindowsFormsSettings.UseUIAutomation property set successfully.");
                    }
                    else
                    {
                        logger.DebugMessage("UseUIAutomation property is not found or not writable.");
                    }
                }
                else
                {
                    if (settingsType == null)
                    {
                        logger.DebugMessage("WindowsFormsSettings type is not found.");
                    }
                    if (defaultBooleanType == null)
                    {
                        logger.DebugMessage("DefaultBoolean type is not found.");
                    }
                }
            }
            catch (Exception ex)
            {
                // success is set only after SetValue returns, so any exception leaves the result
                // false.
                logger.DebugMessage("Exception when setting UseUIAutomation: " + ex.Message);
            }
            return success;
        }

        public static bool TryFixDevExpressUIA()
        {
            // An empty path with logging off sends messages to the debugger output only.
            Logging logger = new Logging(string.Empty, false);
            return SetUseUIAutomationProperty(true, logger);
        }
    }
}
