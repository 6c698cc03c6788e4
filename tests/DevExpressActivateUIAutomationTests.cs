using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Xunit;

namespace DevExpressFix.Tests
{
    public class DevExpressActivateUIAutomationTests
    {
        /// <summary>
        /// A fresh GUID name in the temp folder means the file cannot exist beforehand, which the
        /// no-file test relies on.
        /// </summary>
        private static string NewTempPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        [Fact]
        public void TryFixDevExpressUIASetsUseUIAutomationTrue()
        {
            Assert.True(DevExpressActivateUIAutomation.TryFixDevExpressUIA());
            Assert.Equal(DefaultBoolean.True, WindowsFormsSettings.UseUIAutomation);
        }

        [Fact]
        public void SetUseUIAutomationPropertyFalseLogsEachStepToTheFile()
        {
            string path = NewTempPath();
            var logger = new DevExpressActivateUIAutomation.Logging(path, true);

            Assert.True(DevExpressActivateUIAutomation.SetUseUIAutomationProperty(false, logger));
            Assert.Equal(DefaultBoolean.False, WindowsFormsSettings.UseUIAutomation);

            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            string[] expected =
            {
                "found settingsType!!!!",
                "found defaultBooleanType!!!!",
                "WindowsFormsSettings.UseUIAutomation property set successfully.",
            };
            // Each line must be eight digits, a dash, hh:mm:ss and "###"; Groups[1] keeps only the
            // message, and a line that does not match yields an empty string, so the comparison
            // fails.
            Assert.Equal(expected, lines.Select(line => Regex.Match(line, @"^\d{8}-\d\d:\d\d:\d\d###(.*)$").Groups[1].Value));
        }

        [Fact]
        public void LoggingOffOrWithoutPathWritesNoFile()
        {
            string path = NewTempPath();
            new DevExpressActivateUIAutomation.Logging(path, false).DebugMessage("off");
            // An empty path with logging on must also write nothing.
            new DevExpressActivateUIAutomation.Logging(string.Empty, true).DebugMessage("no path");
            Assert.False(File.Exists(path));
        }
    }
}
