/*
 * Routes Info and Error messages to an ILoggingService and picks the text to log from a
 * process-wide mode flag. In extended mode it logs the context followed by the detail. Otherwise
 * it logs the customer text, logs the detail instead when that text is "=", and logs nothing when
 * it is null.
 */
using System;

namespace Telvibex.LoggingService
{
    public static class ExtLogging
    {
        /// <summary>
        /// The flag is static and has no locking, so setting IsExtendedMode changes the output for
        /// every caller in the process; it starts as true.
        /// </summary>
        static bool _isExtendedMode = true;
        public static void Info(ILoggingService ls, Type executingType, string context, string messageDetail,
            string messageCustomer)
        {
            if (!_isExtendedMode)
            {
                if (messageCustomer == null)
                {
                    return;
                }

                if (messageCustomer == "=")
                {
                    ls.Info(executingType, messageDetail);
                }
                else
                {
                    ls.Info(executingType, messageCustomer);
                }
            }
            else
            {
                // In extended mode messageCustomer is ignored, so context "Load: " with detail
                // "file missing" logs "Load: file missing".
                ls.Info(executingType, context + messageDetail);
            }
        }
        public static void Error(ILoggingService ls, Type executingType, string context, string messageDetail,
            string messageCustomer)
        {
            if (!_isExtendedMode)
            {
                if (messageCustomer == null)
                {
                    return;
                }

                if (messageCustomer == "=")
                {
                    ls.Error(executingType, messageDetail);
                }
                else
                {
                    ls.Error(executingType, messageCustomer);
                }
            }
            else
            {
                ls.Error(executingType, context + messageDetail);
            }
        }

        public static bool IsExtendedMode
        {
            get
            {
                return _isExtendedMode;
            }
            set
            {
                _isExtendedMode = value;
            }
        }
    }
}
