using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using CommonComponents.Instrumentation;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Информация о запросе к СПАС
    /// </summary>
    public class SpasTrace
    {
        /// <summary>
        /// Последний URL
        /// </summary>
        public string LastURL;

        /// <summary>
        /// Время последнего запроса, мс
        /// </summary>
        public int LastTimeMS;
    }

    /// <summary>
    /// One shared list for every caller, with no locking in the code shown here.
    /// </summary>
    public static class SPASFiasProcessorTrace
    {
        /// <summary>
        /// Отладка запросов к СПАС
        /// </summary>
        public static List<SpasTrace> Trace = new List<SpasTrace>();
    }
}
