/*
 * Base for data services whose Init looks up the registered logging service. If none is
 * registered, _loggingService is left null, so derived code must check it before logging.
 */
namespace Telvibex.Common
{
    using System;
    using Telvibex.LoggingService;
    using Telvibex.PrismServices;

    public abstract class DataServiceBase
    {
        protected ILoggingService _loggingService;

        public virtual void Init(string password)
        {
            try
            {
                _loggingService = PrismServiceManager.Instance.Resolve<ILoggingService>();
            }
            catch (Exception)
            {
                _loggingService = null;
            }
        }
    }
}
