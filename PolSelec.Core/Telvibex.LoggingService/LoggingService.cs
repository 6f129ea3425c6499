/*
 * Implements ILoggingService on log4net through one lazily created instance. Each public level
 * method builds a single string and passes it through Write and WriteEntry: a null message becomes
 * "(null)", an exception is appended after " Exception: ", and the Format overloads go through
 * string.Format. WriteEntry chooses the level and names the log4net logger after the full name of
 * the caller's type. Creating the instance loads log4net's XML configuration. Two static helpers
 * inspect or reopen the first appender of the default repository and expect it to be a
 * FileAppender.
 */
using System;
using System.Diagnostics;

using log4net;
using log4net.Config;
using log4net.Appender;


namespace Telvibex.LoggingService
{
    /// <summary>
    /// Singleton
    /// </summary>
    public class LoggingService : ILoggingService
    {
        /// <summary>
        /// Holds the single instance; it is assigned only inside the lock in Instance.
        /// </summary>
        static ILoggingService loggingService;
        static readonly object instanceLock = new object();

        /// <summary>
        /// The private constructor means instances come only from Instance.
        /// XmlConfigurator.Configure() reads the log4net settings from the application
        /// configuration file, so logging gets configured the first time Instance is read.
        /// </summary>
        LoggingService()
        {
            XmlConfigurator.Configure();
        }

        public static ILoggingService Instance
        {
            get
            {
                // Locking on every read stops two threads from both seeing null and both
                // constructing, which would run the log4net configuration twice.
                lock (instanceLock)
                {
                    if (LoggingService.loggingService == null)
                    {
                        LoggingService.loggingService = new LoggingService();
                    }
                }

                // The value is returned outside the lock, which is sound because the field is
                // assigned only once, inside the lock above.
                return LoggingService.loggingService;
            }
        }

        /// <summary>
        /// Returns the File path of the first appender in the default log4net repository. It
        /// returns null when the repository or appender array is missing or the first appender is
        /// not a FileAppender; each of these cases is raised as an exception and caught below.
        /// </summary>
        public static string GetFileAppenderFilePath()
        {
            try
            {
                var repositories = log4net.LogManager.GetRepository();
                if (repositories == null)
                {
                    throw new Exception("LogManager.GetRepository() failed");
                }

                var appenders = repositories.GetAppenders();
                if (appenders ==  null)
                {
                    throw new Exception("GetAppenders() failed");
                }

                // Unlike ResetCurrentFileAppenderLogfile, this method does not check for an empty
                // appender array, so indexing [0] then throws IndexOutOfRangeException, which the
                // catch also turns into null.
                if (appenders[0] is FileAppender == false)
                {
                    throw new Exception("appenders[0] isn't FileAppender");
                }

                return (appenders[0] as FileAppender).File;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Closes the first appender, shuts down the repository and reloads the XML configuration
        /// so log4net opens its appenders again. It returns 0 on success and -1 on any exception.
        /// Only the first appender is checked for being a FileAppender.
        /// </summary>
        public static int ResetCurrentFileAppenderLogfile()
        {
            try
            {
                var repositories = log4net.LogManager.GetRepository();
                if (repositories == null)
                {
                    throw new Exception("LogManager.GetRepository() failed");
                }

                var appenders = repositories.GetAppenders();
                if ((appenders == null) || (appenders.GetLength(0) == 0))
                {
                    throw new Exception("GetAppenders() failed");
                }

                if (appenders[0] is FileAppender == false)
                {
                    throw new Exception("appenders[0] isn't FileAppender");
                }

                (appenders[0] as FileAppender).Close();
                // Shutdown stops the whole repository, not only the file appender, so loggers have
                // no working appenders until Configure reloads them on the next line.
                repositories.Shutdown();

                log4net.Config.XmlConfigurator.Configure();

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        #region ILoggingService Members


        /// <summary>
        /// Only selects the branch in WriteEntry; the order of the members is never compared.
        /// </summary>
        private enum MessageType
        {
            Debug,
            Error,
            Warn,
            Info,
            Fatal
        }


        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these thin wrappers instead of into
        /// them.
        /// </summary>
        [DebuggerStepThrough]
        public void Debug(Type executingType, object message)
        {
            this.Write(LoggingService.MessageType.Debug, executingType, ObjectToString(message));
        }

        [DebuggerStepThrough]
        public void Debug(Type executingType, object message, Exception exception)
        {
            // string.Format writes a null message as an empty string, while ObjectToString writes
            // a null exception as "(null)". For example, "Save failed" with a null exception logs
            // "Save failed Exception: (null)".
            var sMessage = string.Format("{0} Exception: {1}", message, ObjectToString(exception));
            this.Write(LoggingService.MessageType.Debug, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void DebugFormat(Type executingType, string format, params object[] args)
        {
            // string.Format throws FormatException when the format refers to an index beyond args,
            // and ArgumentNullException when the format is null. Neither is caught here, so the
            // exception reaches the caller.
            var sMessage = string.Format(format, args);
            this.Write(LoggingService.MessageType.Debug, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void DebugFormat(Type executingType, IFormatProvider provider, string format, params object[] args)
        {
            var sMessage = string.Format(provider, format, args);
            this.Write(LoggingService.MessageType.Debug, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void Error(Type executingType, object message)
        {
            this.Write(LoggingService.MessageType.Error, executingType, ObjectToString(message));
        }

        [DebuggerStepThrough]
        public void Error(Type executingType, object message, Exception exception)
        {
            var sMessage = string.Format("{0} Exception: {1}", message, ObjectToString(exception));
            this.Write(LoggingService.MessageType.Error, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void ErrorFormat(Type executingType, string format, params object[] args)
        {
            var sMessage = string.Format(format, args);
            this.Write(LoggingService.MessageType.Error, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void ErrorFormat(Type executingType, IFormatProvider provider, string format, params object[] args)
        {
            var sMessage = string.Format(provider, format, args);
            this.Write(LoggingService.MessageType.Error, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void Fatal(Type executingType, object message)
        {
            this.Write(LoggingService.MessageType.Fatal, executingType, ObjectToString(message));
        }

        [DebuggerStepThrough]
        public void Fatal(Type executingType, object message, Exception exception)
        {
            var sMessage = string.Format("{0} Exception: {1}", message, ObjectToString(exception));
            this.Write(LoggingService.MessageType.Fatal, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void FatalFormat(Type executingType, string format, params object[] args)
        {
            var sMessage = string.Format(format, args);
            this.Write(LoggingService.MessageType.Fatal, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void FatalFormat(Type executingType, IFormatProvider provider, string format, params object[] args)
        {
            var sMessage = string.Format(provider, format, args);
            this.Write(LoggingService.MessageType.Fatal, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void Info(Type executingType, object message)
        {
            this.Write(LoggingService.MessageType.Info, executingType, ObjectToString(message));
        }

        [DebuggerStepThrough]
        public void Info(Type executingType, object message, Exception exception)
        {
            var sMessage = string.Format("{0} Exception: {1}", message, ObjectToString(exception));
            this.Write(LoggingService.MessageType.Info, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void InfoFormat(Type executingType, string format, params object[] args)
        {
            var sMessage = string.Format(format, args);
            this.Write(LoggingService.MessageType.Info, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void InfoFormat(Type executingType, IFormatProvider provider, string format, params object[] args)
        {
            var sMessage = string.Format(provider, format, args);
            this.Write(LoggingService.MessageType.Info, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void Warn(Type executingType, object message)
        {
            this.Write(LoggingService.MessageType.Warn, executingType, ObjectToString(message));
        }

        [DebuggerStepThrough]
        public void Warn(Type executingType, object message, Exception exception)
        {
            // This explicit null check yields the same "(null)" that ObjectToString already
            // returns for null, so Warn formats its message exactly as the other levels do.
            string exceptionString = exception != null ? ObjectToString(exception) : "(null)";
            string sMessage = string.Format("{0} Exception: {1}", message, exceptionString);

            this.Write(LoggingService.MessageType.Warn, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void WarnFormat(Type executingType, string format, params object[] args)
        {
            var sMessage = string.Format(format, args);
            this.Write(LoggingService.MessageType.Warn, executingType, sMessage);
        }

        [DebuggerStepThrough]
        public void WarnFormat(Type executingType, IFormatProvider provider, string format, params object[] args)
        {
            var sMessage = string.Format(provider, format, args);
            this.Write(LoggingService.MessageType.Warn, executingType, sMessage);
        }


        /// <summary>
        /// Each static level helper calls this before writing to log4net; its body is empty, so the
        /// call has no effect.
        /// </summary>
        static void ConsoleOutput(string logger, object message)
        {
        }

        [DebuggerStepThrough]
        static void Debug(string logger, object message)
        {
            LoggingService.ConsoleOutput(logger, message);
            // LogManager.GetLogger returns the logger for this name and creates it on first use.
            // Each caller type therefore gets its own logger, whose level and appenders follow the
            // configuration for that name or its namespace ancestors.
            LogManager.GetLogger(logger).Debug(message);
        }

        [DebuggerStepThrough]
        static void Error(string logger, object message)
        {
            LoggingService.ConsoleOutput(logger, message);
            LogManager.GetLogger(logger).Error(message);
        }

        [DebuggerStepThrough]
        static void Fatal(string logger, object message)
        {
            LoggingService.ConsoleOutput(logger, message);
            LogManager.GetLogger(logger).Fatal(message);
        }

        [DebuggerStepThrough]
        static void Info(string logger, object message)
        {
            LoggingService.ConsoleOutput(logger, message);
            LogManager.GetLogger(logger).Info(message);
        }

        [DebuggerStepThrough]
        static string ObjectToString(object o)
        {
            // Turning null into the literal "(null)" means a null message still produces a log
            // line instead of a NullReferenceException from ToString.
            if (o == null)
            {
                return "(null)";
            }
            else
            {
                return o.ToString();
            }
        }

        [DebuggerStepThrough]
        static void Warn(string logger, object message)
        {
            LoggingService.ConsoleOutput(logger, message);
            LogManager.GetLogger(logger).Warn(message);
        }

        [DebuggerStepThrough]
        void Write(LoggingService.MessageType messageType, Type executingType, string message)
        {
            // All twenty interface methods reach the static dispatcher through this one instance
            // method.
            LoggingService.WriteEntry(messageType, executingType, message);
        }
        [DebuggerStepThrough]
        static void WriteEntry(LoggingService.MessageType messageType, Type executingType, string message)
        {
            // Calls the static helper for the level and uses executingType.FullName as the logger
            // name, so System.String logs under "System.String". A null executingType throws
            // NullReferenceException here.
            switch (messageType)
            {
                case MessageType.Debug:
                    LoggingService.Debug(executingType.FullName, message);
                    break;
                case MessageType.Info:
                    LoggingService.Info(executingType.FullName, message);
                    break;
                case MessageType.Warn:
                    LoggingService.Warn(executingType.FullName, message);
                    break;
                case MessageType.Error:
                    LoggingService.Error(executingType.FullName, message);
                    break;
                case MessageType.Fatal:
                    LoggingService.Fatal(executingType.FullName, message);
                    break;
                default:
                    // Reached only when a value outside the five defined members is cast to
                    // MessageType.
                    throw new ApplicationException("logging type  not implemented");
            }
        }

        #endregion
    }

}
