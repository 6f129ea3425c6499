/*
 * Declares the logging contract with five levels (Debug, Error, Fatal, Info and Warn), and each
 * level has the same four overloads. Every call takes the Type of the calling code, which an
 * implementation can use to choose its logger. The Format overloads take a composite format string
 * and its arguments, optionally with an IFormatProvider.
 */
using System;

namespace Telvibex.LoggingService
{
    public interface ILoggingService
    {
        // LOGGING - Debug

        void Debug(Type executingType, object message);
        /// <summary>
        /// The Exception overloads let an implementation add the exception's text to the message.
        /// </summary>
        void Debug(Type executingType, object message, Exception exception);

        void DebugFormat(Type executingType, string format, params object[] args);
        /// <summary>
        /// The IFormatProvider decides the culture-specific formatting of numbers and dates in
        /// args.
        /// </summary>
        void DebugFormat(Type executingType, IFormatProvider provider, string format, params object[] args);


        // LOGGING - Error

        void Error(Type executingType, object message);
        void Error(Type executingType, object message, Exception exception);

        void ErrorFormat(Type executingType, string format, params object[] args);
        void ErrorFormat(Type executingType, IFormatProvider provider, string format, params object[] args);

        // LOGGING - Fatal

        void Fatal(Type executingType, object message);
        void Fatal(Type executingType, object message, Exception exception);

        void FatalFormat(Type executingType, string format, params object[] args);
        void FatalFormat(Type executingType, IFormatProvider provider, string format, params object[] args);

        // LOGGING - Info

        void Info(Type executingType, object message);
        void Info(Type executingType, object message, Exception exception);

        void InfoFormat(Type executingType, string format, params object[] args);
        void InfoFormat(Type executingType, IFormatProvider provider, string format, params object[] args);

        // LOGGING - Warn

        void Warn(Type executingType, object message);
        void Warn(Type executingType, object message, Exception exception);

        void WarnFormat(Type executingType, string format, params object[] args);
        void WarnFormat(Type executingType, IFormatProvider provider, string format, params object[] args);
    }
}
