/*
 * Hands out one shared instance per requested type. GetInstance returns a registered or already
 * created instance; otherwise it builds one from the default creators and keeps it. Register
 * replaces whatever is stored for that type.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.Collections.Generic;
    using Interfaces;

    /// <summary>
    /// The library's service locator: one instance per type, created on first use. The host
    /// program registers its IApplicationDataStore before any telemetry is sent.
    /// </summary>
    public static class Factory
    {
        private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        /// <summary>
        /// Defaults exist for four interfaces only; any other type, IApplicationDataStore included,
        /// must be registered first or GetInstance throws.
        /// </summary>
        private static readonly Dictionary<Type, Func<object>> creators = new Dictionary<Type, Func<object>>
        {
            { typeof(ILogger), () => new Log4NetLogger() },
            { typeof(ITelemetryConfiguration), () => new TelemetryConfiguration() },
            { typeof(IApplicationInfo), () => new SelrirexApplication() },
            { typeof(IApplicationUidProvider), () => new ApplicationUid() },
        };

        /// <summary>
        /// Keyed by the static type argument, so Register&lt;ILogger&gt;(x) serves
        /// GetInstance&lt;ILogger&gt;, not a lookup by x's concrete class.
        /// </summary>
        public static void Register<T>(T instance)
        {
            lock (instances)
            {
                instances[typeof(T)] = instance;
            }
        }

        /// <summary>
        /// The lock also covers creation, so concurrent first calls build only one instance.
        /// </summary>
        public static T GetInstance<T>()
        {
            lock (instances)
            {
                if (!instances.TryGetValue(typeof(T), out object instance))
                {
                    if (!creators.TryGetValue(typeof(T), out Func<object> create))
                    {
                        throw new InvalidOperationException(typeof(T).Name + " has not been registered");
                    }

                    instance = create();
                    instances[typeof(T)] = instance;
                }

                return (T)instance;
            }
        }
    }
}
