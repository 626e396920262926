// Stand-in for the platform's CommonComponents.GenericPlatform: contracts and services joined by
// name. Here the join happens in this process: Create<T> builds the [GenericService] class whose
// Names hold the [GenericContract] Name of T, with the host's service collection.
using System;
using System.Linq;
using CommonComponents.Shared;

namespace CommonComponents.GenericPlatform
{
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class GenericContractAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GenericServiceAttribute : Attribute
    {
        /// <summary>Comma-separated contract names the service answers.</summary>
        public string Names { get; set; }
        public string Sites { get; set; }
    }

    public interface IGenericCommunicationService
    {
        T Create<T>() where T : class;
    }

    public class GenericCommunicationService : IGenericCommunicationService
    {
        private readonly IReadOnlyServiceCollection services;

        public GenericCommunicationService(IReadOnlyServiceCollection services)
        {
            this.services = services;
        }

        /// <summary>Null when no loaded service answers the contract.</summary>
        public T Create<T>() where T : class
        {
            var contract = (GenericContractAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(GenericContractAttribute));
            if (contract == null)
                return null;
            var serviceType = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t)
                    && Attribute.GetCustomAttribute(t, typeof(GenericServiceAttribute)) is GenericServiceAttribute s
                    && (s.Names ?? "").Split(',').Select(n => n.Trim()).Contains(contract.Name));
            return serviceType == null ? null : (T)Activator.CreateInstance(serviceType, services);
        }
    }
}

namespace CommonComponents.Communication
{
    /// <summary>A fault raised by the platform's transport.</summary>
    public class CommunicationFaultException : Exception
    {
        public CommunicationFaultException(string message) : base(message) { }
    }
}
