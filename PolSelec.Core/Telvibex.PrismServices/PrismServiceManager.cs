/*
 * Process-wide registry that maps a type to one instance. Registering the same type again replaces
 * the entry, and lookups match only the exact registration type, not base types.
 */
namespace Telvibex.PrismServices
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service-Registry des Programms: beim Start werden die Instanzen unter ihrem Typ registriert.
    /// </summary>
    public class PrismServiceManager
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public static PrismServiceManager Instance { get; } = new PrismServiceManager();

        public void RegisterInstance<T>(T instance)
        {
            // The lock lets registration and lookup happen from several threads.
            lock (_instances)
                _instances[typeof(T)] = instance;
        }

        public T Resolve<T>()
        {
            lock (_instances)
            {
                if (_instances.TryGetValue(typeof(T), out var instance))
                    return (T)instance;
            }
            // An unregistered type throws InvalidOperationException; HtmlHelpProvider and
            // DataServiceBase catch it to cope with a missing logger.
            throw new InvalidOperationException(typeof(T).FullName + " is not registered");
        }
    }
}
