/*
 * Wraps one profiling entry so callers can add monitoring checkpoints to it. The constructor gives
 * the entry a fresh GlobalUId and records the file version of a named assembly, and
 * ExceptionHandler later hands the wrapped entry to the instrumentation service.
 */
using System;
using System.Reflection;
using CommonComponents.Instrumentation;

namespace ObteTor.Classifiers.Controls
{
    internal class ProfilingHelper
    {
        private readonly IProfilingEntry profilingEntry;

        public ProfilingHelper(IProfilingEntry profilingEntry)
        {
            // The field must be set before AddVersionInfo, because the checkpoint that method
            // creates reads the entry back through GetProfilingEntry.
            this.profilingEntry = profilingEntry;

            this.profilingEntry.GlobalUId = Guid.NewGuid();
            AddVersionInfo();
        }

        public IProfilingEntry GetProfilingEntry()
        {
            return profilingEntry;
        }

        // создать точку мониторинга
        public CheckpointHelper CreateCheckpoint(string name, string description)
        {
            var checkpoint = new CheckpointHelper(this, name, description);
            return checkpoint;
        }

        private void AddVersionInfo()
        {
            try
            {
                AssemblyName assemblyName = new AssemblyName("Ixmelia.Classifiers.Controls.Version");
                System.Reflection.Assembly assembly = AppDomain.CurrentDomain.Load(assemblyName);
                var fileVersionAttribute = (AssemblyFileVersionAttribute) Attribute.GetCustomAttribute(assembly,
                                                                                                       typeof (
                                                                                                           AssemblyFileVersionAttribute));
                CheckpointHelper checkpoint = CreateCheckpoint("version", "Версия");
                // If the assembly has no file version attribute, the lambda throws inside
                // AddMonitoringItem, which records an exception checkpoint instead; a failed load
                // is only printed to the console.
                checkpoint.AddMonitoringItem("fileVersion", () => fileVersionAttribute.Version);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
    }
}
