// Stand-in for the platform's CommonComponents.Shared: the service collection handed to every
// plug-in and the strategy model the application host uses to start them.
using System;
using System.Collections.Generic;
using CommonComponents.Instrumentation;

namespace CommonComponents.Shared
{
    /// <summary>Services a plug-in may read; Get gives null when the service is absent.</summary>
    public interface IReadOnlyServiceCollection
    {
        T Get<T>() where T : class;
    }

    public interface IServiceCollection : IReadOnlyServiceCollection
    {
        void Add<T>(T service) where T : class;
    }

    /// <summary>The collection the host fills, one service per contract type.</summary>
    public class ServiceCollection : IServiceCollection
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public T Get<T>() where T : class
        {
            lock (services)
                return services.TryGetValue(typeof(T), out var service) ? (T)service : null;
        }

        public void Add<T>(T service) where T : class
        {
            lock (services)
                services[typeof(T)] = service;
        }
    }

    /// <summary>Marks a strategy method the host calls when the named event is raised.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class PreHandlerAttribute : Attribute
    {
        public PreHandlerAttribute(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; }
    }

    public interface IStrategyContext
    {
        IReadOnlyServiceCollection ServiceCollection { get; }
        object CurrentStrategy { get; }
        IProfilingEntry ProfilingEntry { get; }
    }

    /// <summary>A strategy declared in the host's configuration, with its settings.</summary>
    public class ConfiguredStrategy
    {
        private readonly IDictionary<string, string> settings;

        public ConfiguredStrategy(string configSource, IDictionary<string, string> settings)
        {
            ConfigSource = configSource;
            this.settings = settings ?? new Dictionary<string, string>();
        }

        /// <summary>The configuration file the strategy was declared in.</summary>
        public string ConfigSource { get; }

        public bool TryGetValue<T>(string name, out T value)
        {
            value = default(T);
            if (!settings.TryGetValue(name, out var text))
                return false;
            value = text == null ? default(T) : (T)Convert.ChangeType(text, typeof(T));
            return true;
        }
    }
}

namespace CommonComponents.Shared.Strategy
{
    /// <summary>What the host hands to each strategy handler.</summary>
    public class StrategyContext : IStrategyContext
    {
        public StrategyContext(IReadOnlyServiceCollection serviceCollection, object currentStrategy, IProfilingEntry profilingEntry)
        {
            ServiceCollection = serviceCollection;
            CurrentStrategy = currentStrategy;
            ProfilingEntry = profilingEntry;
        }

        public IReadOnlyServiceCollection ServiceCollection { get; }
        public object CurrentStrategy { get; }
        public IProfilingEntry ProfilingEntry { get; }
    }
}

namespace CommonComponents.Utils.Extension
{
    using CommonComponents.Shared;

    public static class ServiceCollectionExtension
    {
        public static bool Contains<T>(this IReadOnlyServiceCollection services) where T : class
            => services.Get<T>() != null;
    }
}

namespace CommonComponents.Shared.Json
{
    /// <summary>The platform's JSON helper, handed on to System.Text.Json.</summary>
    public static class JsonConvert
    {
        public static string SerializeObject(object value)
            => System.Text.Json.JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object));

        public static T DeserializeObject<T>(string json)
            => System.Text.Json.JsonSerializer.Deserialize<T>(json);
    }
}
