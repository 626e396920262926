// Stand-in for the platform's CommonComponents.Instrumentation: profiling entries with named
// items and checkpoints, written to System.Diagnostics.Trace.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CommonComponents.Instrumentation
{
    public static class CommonMonitoredUnit
    {
        public const ushort Client = 1;
    }

    public interface IRealtimeMonitoringNamedItem
    {
        string Name { get; }
    }

    public interface IRealtimeMonitoringPropertiesItem
    {
        void Add(IRealtimeMonitoringNamedItem item);
    }

    public interface IProfilingEntry : IRealtimeMonitoringPropertiesItem
    {
        Guid GlobalUId { get; set; }
        string Message { get; set; }
        IRealtimeMonitoringPropertiesItem CreateCheckpoint(string name, string description);
    }

    public class ProfilingEntryTemplate
    {
        public ProfilingEntryTemplate(TraceEventType eventType, ushort unit, string source, ushort eventId)
        {
            EventType = eventType;
            Unit = unit;
            Source = source;
            EventId = eventId;
        }

        public TraceEventType EventType { get; }
        public ushort Unit { get; }
        public string Source { get; }
        public ushort EventId { get; }
    }

    public interface IInstrumentationService
    {
        IProfilingEntry CreateProfilingEntry(TraceEventType eventType, ushort unit = 0, string source = null, ushort eventId = 0);
        IProfilingEntry CreateProfilingEntry(ProfilingEntryTemplate template);
        void Write(IProfilingEntry entry);
    }

    public static class ProfilingEntryHelper
    {
        public static IProfilingEntry AddMonitoringItem(this IProfilingEntry entry, string name, object value)
        {
            entry.Add(CreateItemSnapshot(entry, name, value));
            return entry;
        }

        public static void SetMessage(this IProfilingEntry entry, string message)
            => entry.Message = message;

        public static IRealtimeMonitoringNamedItem CreateItemSnapshot<T>(IProfilingEntry entry, string name, T value)
            => new NamedItem(name, Convert.ToString(value));
    }

    /// <summary>Writes each entry as text lines to the trace.</summary>
    public class InstrumentationService : IInstrumentationService
    {
        public IProfilingEntry CreateProfilingEntry(TraceEventType eventType, ushort unit = 0, string source = null, ushort eventId = 0)
            => new ProfilingEntry(new ProfilingEntryTemplate(eventType, unit, source, eventId));

        public IProfilingEntry CreateProfilingEntry(ProfilingEntryTemplate template)
            => new ProfilingEntry(template);

        public void Write(IProfilingEntry entry)
            => Trace.WriteLine(entry.ToString());
    }

    internal class NamedItem : IRealtimeMonitoringNamedItem
    {
        public NamedItem(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
        public override string ToString() => Name + " = " + Value;
    }

    internal class Checkpoint : IRealtimeMonitoringNamedItem, IRealtimeMonitoringPropertiesItem
    {
        private readonly List<IRealtimeMonitoringNamedItem> items = new List<IRealtimeMonitoringNamedItem>();

        public Checkpoint(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
        public void Add(IRealtimeMonitoringNamedItem item) => items.Add(item);

        public override string ToString()
            => string.Join(Environment.NewLine, new[] { "[" + Name + "] " + Description }.Concat(items.Select(i => "  " + i)));
    }

    internal class ProfilingEntry : Checkpoint, IProfilingEntry
    {
        private readonly ProfilingEntryTemplate template;

        public ProfilingEntry(ProfilingEntryTemplate template) : base(template.Source, null)
        {
            this.template = template;
        }

        public Guid GlobalUId { get; set; }
        public string Message { get; set; }
        private readonly List<Checkpoint> checkpoints = new List<Checkpoint>();

        public IRealtimeMonitoringPropertiesItem CreateCheckpoint(string name, string description)
        {
            var checkpoint = new Checkpoint(name, description);
            checkpoints.Add(checkpoint);
            return checkpoint;
        }

        public override string ToString()
            => string.Join(Environment.NewLine, new[] { $"{template.EventType} unit={template.Unit} source={template.Source} event={template.EventId}: {Message}", base.ToString() }
                .Concat(checkpoints.Select(c => c.ToString())));
    }
}
