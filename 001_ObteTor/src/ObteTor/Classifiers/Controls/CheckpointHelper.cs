/*
 * Records named values on one monitoring checkpoint of a profiling entry. The constructor creates
 * the checkpoint, and each AddMonitoringItem call evaluates its function at once and adds a
 * snapshot of the result.
 */
using System;
using CommonComponents.Instrumentation;

namespace ObteTor.Classifiers.Controls
{
    // обертка для точки мониторинга
    internal class CheckpointHelper
    {
        private readonly IProfilingEntry profilingEntry;
        private readonly IRealtimeMonitoringPropertiesItem checkpoint;

        public CheckpointHelper(ProfilingHelper profilingHelper, string name, string description)
        {
            profilingEntry = profilingHelper.GetProfilingEntry();
            checkpoint = profilingEntry.CreateCheckpoint(name, description);
        }

        // добавить сохраняемую переменную
        public void AddMonitoringItem<T>(string name, Func<T> func)
        {
            try
            {
                // The function runs now, not when the entry is written, so a lambda records the
                // value its captured variables hold at this call.
                T t = func();

                IRealtimeMonitoringNamedItem realtimeItem =
                    ProfilingEntryHelper.CreateItemSnapshot(profilingEntry, name, t);

                checkpoint.Add(realtimeItem);
            }
            catch (Exception ex)
            {
                // On failure the value is not added; a separate checkpoint named exception holds
                // the thrown exception under ex instead.
                IRealtimeMonitoringPropertiesItem checkpoint2 = profilingEntry.CreateCheckpoint("exception",
                    string.Format("Ошибка при вычислении значения для профилирования элемента с именем {0}", name));
                // в случае возникновения исключения при создании переменной следует его сохранить
                checkpoint2.Add(ProfilingEntryHelper.CreateItemSnapshot(profilingEntry, "ex", ex));
                Console.WriteLine(ex.Message);
            }
        }
    }
}
