/*
 * Turns errors from the FIAS address calls into a message box and a log record, and can trace
 * address filters to the monitoring log. ProcessError builds one text from the caller's message
 * and the exception chain. It shows that text through IUcMessageService, as a warning for
 * cancellation and as an error otherwise, then writes it with the exception to a profiling entry.
 * Both logging paths use CreateProfilingHelper to make an entry from a template, add checkpoints,
 * and finally pass the entry to IInstrumentationService.Write. A null service collection makes
 * both public methods do nothing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using CommonComponents.Uc.Infrastructure.Interface.Contexts;
using CommonComponents.Uc.Infrastructure.Interface.Services;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Controls
{
    /// <summary>
    /// Обработка ошибок
    /// </summary>
    internal static class ExceptionHandler
    {
        /// <summary>
        /// Добавляем трассировку в лог мониторинга. Для отладки.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="obj"></param>
        /// <param name="addressFilter"></param>
        /// <param name="errorText"></param>
        public static void ProcessRTM(IReadOnlyServiceCollection services, object obj, AddressFilter[] addressFilter,
                                      string errorText)
        {
            if (services == null) return;

            // Only the caller's text plus a line break; unlike ProcessError, no exception text is
            // added here.
            string strMessageToPresent = errorText + Environment.NewLine;
            string buff = "";
            var instrService = services.Get<IInstrumentationService>();
            var template = new ProfilingEntryTemplate(TraceEventType.Error, (ushort) 1,
                                                      "FIAS_Address_Form", (ushort) 0);

            // CreateProfilingHelper returns null when the entry cast fails; nothing is traced then.
            var profilingHelper = CreateProfilingHelper(instrService, template);
            if (profilingHelper == null) return;
            CheckpointHelper checkpoint = profilingHelper.CreateCheckpoint("Call_info", strMessageToPresent);

            // Each filter adds its ToString line. ParentAddressRunkMunFilter then adds rank,
            // object id and ancestors, AddressObjectFilter adds its name prefix, and other filter
            // types add only the first line; for example, a prefix filter for "Mos" adds its type
            // line, then " NamePrefix=Mos" and a newline.
            if (addressFilter != null)
            {
                foreach (var addressFilterItem in addressFilter)
                {
                    buff = buff + addressFilterItem + Environment.NewLine;
                    if (addressFilterItem is ParentAddressRunkMunFilter)
                    {
                        ParentAddressRunkMunFilter ac = (ParentAddressRunkMunFilter) addressFilterItem;

                        buff = buff + " AddressRank=" + ac.AddressRank.ToString();
                        buff = buff + " IdObject=" + ac.IdObject.ToString();
                        if (ac.AncestorParent == null)
                        {
                            buff = buff + " AncestorParent=null";
                        }
                        else
                        {
                            buff = buff + " AncestorParent=" + ac.AncestorParent.ToString();
                            // Each ancestor is appended after the ancestor collection's own
                            // ToString, separated by spaces.
                            foreach (var ul in ac.AncestorParent.ToList())
                            {
                                buff = buff + " " + ul.ToString();
                            }
                        }
                        buff = buff + Environment.NewLine;
                    }
                    if (addressFilterItem is AddressObjectFilter)
                    {
                        AddressObjectFilter ac = (AddressObjectFilter) addressFilterItem;
                        buff = buff + " NamePrefix=" + ac.NamePrefix;
                        buff = buff + Environment.NewLine;
                    }
                }
                // AddMonitoringItem evaluates the lambda at once, so it captures the finished
                // string; without filters no AddressFilter item is recorded.
                checkpoint.AddMonitoringItem<string>("AddressFilter", () => buff);
            }
            // The traced object is recorded under Result whether or not filters were given.
            checkpoint.AddMonitoringItem<object>("Result", () => obj);

            // Nothing reaches the log until this write; the checkpoints above only fill the entry.
            instrService.Write(profilingHelper.GetProfilingEntry());
        }

        /// <summary>
        /// Пишем ошибку в лог
        /// </summary>
        /// <param name="services"></param>
        /// <param name="ex"></param>
        /// <param name="errorText"></param>
        public static void ProcessError(IReadOnlyServiceCollection services, Exception ex, string errorText)
        {
            if (services == null) return;

            // Example: a WebException with message "timeout" and text "Ошибка!" gives "Ошибка!", a
            // newline, then "WebException: timeout;".
            string strMessageToPresent = errorText + Environment.NewLine + GetErrorText(ex);

            // The message is shown first; the same text is then logged together with the exception
            // object.
            ShowMessage(services, ex, strMessageToPresent);

            LogMessage(services, ex, strMessageToPresent);
        }

        /// <summary>
        /// Программный вывод сообщений для журнала
        /// </summary>
        /// <param name="services"></param>
        /// <param name="ex"></param>
        /// <param name="formatText"></param>
        private static void LogMessage(IReadOnlyServiceCollection services, Exception ex, string formatText)
        {
            var instrService = services.Get<IInstrumentationService>();

            // Entries from this path use the TpAccounting name in the template, unlike ProcessRTM.
            var template = new ProfilingEntryTemplate(TraceEventType.Error, (ushort) 1,
                                                      "TpAccounting", (ushort) 0);

            ProfilingHelper profilingHelper = CreateProfilingHelper(instrService, template);
            if (profilingHelper == null) return;
            CheckpointHelper checkpoint = profilingHelper.CreateCheckpoint("ExceptionHandler", formatText);
            // The exception object is stored under ex, while the formatted text becomes the
            // checkpoint description.
            checkpoint.AddMonitoringItem("ex", () => ex);
            instrService.Write(profilingHelper.GetProfilingEntry());
        }

        // создание обертки
        private static ProfilingHelper CreateProfilingHelper(IInstrumentationService instrService, ProfilingEntryTemplate template)
        {
            IProfilingEntry profilingEntry;
            IRealtimeMonitoringNamedItem realMonitoringMessage;
            if (!TryCreateProfilingEntry(instrService, template, out profilingEntry, out realMonitoringMessage))
                return null;

            // Constructing the helper stamps the entry with a new GlobalUId and a version
            // checkpoint before any caller checkpoint is added.
            var profilingHelper = new ProfilingHelper(profilingEntry);
            return profilingHelper;
        }

        // создание IProfilingEntry
        private static bool TryCreateProfilingEntry(IInstrumentationService instrService, ProfilingEntryTemplate template,
            out IProfilingEntry profilingEntry, out IRealtimeMonitoringNamedItem realMonitoringMessage)
        {
            profilingEntry = instrService.CreateProfilingEntry(template);
            realMonitoringMessage = null;
            try
            {
                // The cast checks that the created entry also supports named monitoring items; if
                // it fails, the error appears in a plain MessageBox and false is returned.
                realMonitoringMessage = (IRealtimeMonitoringNamedItem) profilingEntry;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Непредвиденная ситуация при профилировании сообщения",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Процедура обработки ошибки
        /// </summary>
        /// <param name="services"></param>
        /// <param name="ex"></param>
        /// <param name="errorText"></param>
        private static void ShowMessage(IReadOnlyServiceCollection services, Exception ex, string errorText)
        {
            // Only OperationCanceledException and its subclasses are shown as a warning;
            // everything else is shown as an error.
            var icon = ex is OperationCanceledException ? MessageBoxIcon.Warning : MessageBoxIcon.Error;
            var ucMessageService = services.Get<IUcMessageService>();

            if (icon == MessageBoxIcon.Error)
                ShowError(ucMessageService, errorText);
            else
                ShowExclamation(ucMessageService, errorText);
        }

        /// <summary>
        /// Отображение ошибки
        /// </summary>
        /// <param name="ucMessageService"></param>
        /// <param name="strError"></param>
        private static void ShowError(IUcMessageService ucMessageService, string strError)
        {
            var messageInfo = new MessageInfoContext
            {
                Category = MessageCategory.Error,
                Buttons = MessageBoxButtons.OK,
                MessageBoxIcon = MessageBoxIcon.Error,
                Message = strError
            };

            ucMessageService.ShowError(messageInfo);
        }

        /// <summary>
        /// Отображение предупреждения
        /// </summary>
        /// <param name="ucMessageService"></param>
        /// <param name="strExclamation"></param>
        private static void ShowExclamation(IUcMessageService ucMessageService, string strExclamation)
        {
            // Without a message service the warning falls back to a plain MessageBox.
            if (ucMessageService == null)
                MessageBox.Show(strExclamation, "Предупреждение",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                var messageInfo = new MessageInfoContext
                {
                    Category = MessageCategory.Warning,
                    Buttons = MessageBoxButtons.OK,
                    MessageBoxIcon = MessageBoxIcon.Warning,
                    Message = strExclamation
                };
                ucMessageService.ShowExclamation(messageInfo);
            }
        }

        private static string GetErrorText(Exception ex)
        {
            if (ex == null) return string.Empty;

            string strError;
            // For an AggregateException with inner exceptions, only their messages are joined,
            // each followed by two newlines and without type names; inners "a" and "b" give
            // "a\n\nb\n\n".
            if (ex is AggregateException)
            {
                var aggregateException = (AggregateException) ex;
                strError = aggregateException.InnerException == null
                               ? ShowAllMessages(ex)
                               : aggregateException.InnerExceptions.Aggregate("",
                                                                              (current, exc) =>
                                                                              current + (exc.Message + "\n\n"));
            }
            else if (ex is CommonComponents.Communication.CommunicationFaultException)
            {
                // Communication faults show only their own message, with no type name or inner
                // exceptions.
                strError = ex.Message;
            }
            else
            {
                strError = ShowAllMessages(ex);
            }

            return strError;
        }

        private static string ShowAllMessages(Exception ex)
        {
            // Walks the InnerException chain recursively, one "Type: message;" per level joined by
            // newlines; InvalidOperationException("x") wrapping IOException("y") gives
            // "InvalidOperationException: x;\nIOException: y;".
            return ex.InnerException == null
                       ? string.Format("{0}: {1};", ex.GetType().Name, ex.Message)
                       : string.Format("{0}: {1};\n{2}", ex.GetType().Name, ex.Message,
                                       ShowAllMessages(ex.InnerException));
        }

        private static string ShowAllTextMessages(Exception ex)
        {
            return ex.InnerException == null
                       ? string.Format("{0};", ex.Message)
                       : string.Format("{0};\n{1}", ex.Message, ShowAllTextMessages(ex.InnerException));
        }
    }
}
