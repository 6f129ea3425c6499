/*
 * Checks that messages sent through LoggingService.Instance reach the log4net file configured by
 * the test's App.config. Each test instance points the log folder property at a per-run temp
 * folder and then reconfigures log4net. The tests then read the file back through LogLines. The
 * "Statics" collection makes these tests and any others tagged with it run one at a time, because
 * log4net configuration and ExtLogging.IsExtendedMode are process-wide.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using Telvibex.LoggingService;
using Xunit;

namespace PolSelec.Tests
{
    /// <summary>Tests that touch process-wide static state (log4net, UserSettingsProvider) run here, one after another.</summary>
    [CollectionDefinition("Statics", DisableParallelization = true)]
    public class StaticsCollection
    {
    }

    [Collection("Statics")]
    public class LoggingTests
    {
        /// <summary>
        /// Static, so every test in the class writes to the same file below one folder with a
        /// random name; the folder name changes only between test runs.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "PolSelec.Tests", Guid.NewGuid().ToString("N"));
        private static readonly string LogFile = Path.Combine(Folder, "PolSelec.Tests.log");
        private const string Logger = "PolSelec.Tests.LoggingTests";
        private readonly ILoggingService _ls;

        public LoggingTests()
        {
            // the test's App.config (copied as testhost.dll.config) names the file; each test starts with a new file
            GlobalContext.Properties["PolSelecTestLogFolder"] = Folder;
            // Runs after the folder property is set, so the file path in the configuration can
            // pick up the folder.
            XmlConfigurator.Configure();
            _ls = LoggingService.Instance;
        }

        private static string[] LogLines()
        {
            // FileShare.ReadWrite lets the file be read while the appender may still hold it open
            // for writing; otherwise opening it could fail.
            using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void MessagesReachTheConfiguredFileWithLevelAndType()
        {
            _ls.Info(typeof(LoggingTests), "Info-Nachricht");
            _ls.ErrorFormat(typeof(LoggingTests), "{0} von {1}", 3, 4);
            _ls.Warn(typeof(LoggingTests), "Warnung", null);

            // The layout is "LEVEL logger - message"; ErrorFormat fills {0} and {1} with 3 and 4,
            // and a Warn with a null exception appends "Exception: (null)".
            Assert.Equal(new[] { $"INFO {Logger} - Info-Nachricht", $"ERROR {Logger} - 3 von 4", $"WARN {Logger} - Warnung Exception: (null)" }, LogLines());
        }

        [Fact]
        public void FileAppenderPathIsTheConfiguredFile()
        {
            Assert.Equal(LogFile, LoggingService.GetFileAppenderFilePath());

            // Once the configuration is reset there is no file appender left, so no path can be
            // found.
            LogManager.GetRepository().ResetConfiguration();
            Assert.Null(LoggingService.GetFileAppenderFilePath());
        }

        [Fact]
        public void ResetStartsTheLogFileAfreshFromTheConfiguration()
        {
            _ls.Info(typeof(LoggingTests), "vorher");

            // 0 means the file was started afresh, so "vorher" is gone; after the reset below, -1
            // means there was no file appender to reset.
            Assert.Equal(0, LoggingService.ResetCurrentFileAppenderLogfile());
            _ls.Info(typeof(LoggingTests), "nachher");

            Assert.Equal(new[] { $"INFO {Logger} - nachher" }, LogLines());
            LogManager.GetRepository().ResetConfiguration();
            Assert.Equal(-1, LoggingService.ResetCurrentFileAppenderLogfile());
        }

        [Theory]
        [InlineData(true, null, "Kontext: Detail")]
        [InlineData(false, null, null)]
        [InlineData(false, "=", "Detail")]
        [InlineData(false, "Für den Kunden", "Für den Kunden")]
        public void ExtLoggingWritesDetailInExtendedModeElseTheCustomerMessage(bool extended, string customer, string expected)
        {
            try
            {
                ExtLogging.IsExtendedMode = extended;
                ExtLogging.Info(_ls, typeof(LoggingTests), "Kontext: ", "Detail", customer);
                ExtLogging.Error(_ls, typeof(LoggingTests), "Kontext: ", "Detail", customer);
            }
            finally
            {
                // Restored in finally because the flag is static and later tests expect extended
                // mode.
                ExtLogging.IsExtendedMode = true;
            }

            // Extended mode writes context plus detail; otherwise a null customer text writes
            // nothing, "=" writes the detail without context, and any other text is written as it
            // stands.
            var expectedLines = expected == null ? new string[0] : new[] { $"INFO {Logger} - {expected}", $"ERROR {Logger} - {expected}" };
            Assert.Equal(expectedLines, LogLines());
        }
    }
}
