/*
 * Hosts the address view in a form on one shared STA thread and gives tests helpers that act the
 * way a user does: choosing, opening, typing and pressing keys. Each helper is followed by a short
 * message pump, so the view's handlers and asynchronous loads get to run. Run queues a body on
 * that thread and blocks the test thread until the body ends, then rethrows any failure. The
 * window registers itself as the message service, so error and warning texts land in Messages
 * instead of dialogs. Wait polls a condition while pumping, with a twenty-second timeout.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CommonComponents.Shared;
using CommonComponents.Uc.Infrastructure.Interface.Contexts;
using CommonComponents.Uc.Infrastructure.Interface.Services;
using Infragistics.Win.UltraWinEditors;
using ObteTor.Classifiers.Controls;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Tests
{
    /// <summary>
    /// A window hosting AddressFiasExtendetView, driven the way its user drives it: choosing in a
    /// combo, then leaving it; opening a drop-down; typing. All windows run on one UI thread.
    /// </summary>
    internal sealed class Window : IUcMessageService
    {
        /// <summary>
        /// Bodies that the single UI thread runs one at a time, in the order they were added; all
        /// windows share this queue.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        /// <summary>
        /// Control.WndProc is protected, so it is looked up by reflection to hand built key
        /// messages straight to a control.
        /// </summary>
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Starts the UI thread once per process; the WindowsFormsSynchronizationContext lets
        /// awaited work resume on this thread, and the thread is a background thread, so it does
        /// not keep the test process alive.
        /// </summary>
        static Window()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var action in Work.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            // Windows Forms controls require a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public readonly ServiceCollection Services;
        public readonly AddressFiasExtendetView View = new AddressFiasExtendetView();
        public readonly ConcurrentQueue<string> Messages = new ConcurrentQueue<string>();
        private readonly Form form = new Form { Width = 900, Height = 800 };
        /// <summary>
        /// A second focusable control; Leave moves focus here so that the current editor loses
        /// focus.
        /// </summary>
        private readonly Button other = new Button { Top = 720 };

        private Window(ServiceCollection services)
        {
            Services = services;
            // Registering itself as the message service routes the view's errors and warnings into
            // Messages.
            services.Add<IUcMessageService>(this);
            form.Controls.Add(View);
            form.Controls.Add(other);
            // The form is shown and pumped so its controls are created and laid out before a test
            // acts on them.
            form.Show();
            Pump(100);
        }

        /// <summary>Runs the body with a new window on the UI thread.</summary>
        public static void Run(Action<Window> body, ServiceCollection services = null)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    // Uses the given services, or a new collection from the platform with its
                    // token.
                    var window = new Window(services ?? Platform.ServicesWithToken(Platform.Token));
                    try { body(window); }
                    catch (Exception e) { error = e; }
                    finally { window.form.Dispose(); done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public void Start(AddressItem item, AddressFiasView.EntityTypeEnum entityType = AddressFiasView.EntityTypeEnum.Legal, bool showLandPlot = false)
        {
            // Both the kind check and the period check are turned on for every window; entity type
            // and land plot display come from the caller.
            View.SetDataSource(item, Services, new AddressFiasView.AddressFiasSettings { entityType = entityType, CheckVID = true, CheckPeriod = true, ShowLandPlot = showLandPlot });
            // Start returns only once the region combo has a data source.
            Wait(() => Combo("cbRegion").DataSource != null);
        }

        /// <summary>
        /// Searches all nested controls; Single throws if the name is missing or occurs more than
        /// once.
        /// </summary>
        public T Find<T>(string name) where T : Control => (T)View.Controls.Find(name, true).Single();

        public UltraComboEditor Combo(string name) => Find<UltraComboEditor>(name);

        /// <summary>
        /// Expects AddressPart items; the cast throws if the combo has no list yet.
        /// </summary>
        public string[] List(string combo) => ((IEnumerable)Combo(combo).DataSource).Cast<AddressPart>().Select(p => p.FullName).ToArray();

        /// <summary>Opens the drop-down as the user does: the first try loads the list.</summary>
        public void Open(string combo)
        {
            var c = Combo(combo);
            // Dropping down starts the load, the wait ends when the list arrives, and the
            // drop-down is then closed again.
            c.DroppedDown = true;
            Wait(() => c.DataSource != null);
            c.DroppedDown = false;
        }

        /// <summary>Picks the entry shown as text, then leaves the combo.</summary>
        public void Choose(string combo, string text)
        {
            var c = Combo(combo);
            // The list is loaded only when the combo has none; an existing list is reused.
            if (c.DataSource == null)
                Open(combo);
            c.Focus();
            Pump(20);
            // The index of the shown full name; text not in the list gives -1, which clears the
            // selection.
            c.SelectedIndex = Array.IndexOf(List(combo), text);
            Leave();
        }

        public void Type(Control control, string text)
        {
            control.Focus();
            Pump(20);
            // The text is set directly instead of by keystrokes; the pumps before and after let
            // the focus and text handlers run.
            control.Text = text;
            Pump(50);
        }

        /// <summary>
        /// Focuses the editor and presses keys in it as the message loop hands them on: a Keys value as
        /// key down, its character (Back, Enter, Escape) and key up; each character of a string as the
        /// character the keyboard gives.
        /// </summary>
        public void Press(Control control, params object[] keys)
        {
            control.Focus();
            Pump(20);
            foreach (var key in keys)
            {
                if (key is string text)
                    foreach (var character in text)
                        Send(control, 0x102, character); // WM_CHAR
                else
                {
                    Send(control, 0x100, (int)key); // WM_KEYDOWN
                    if ((Keys)key == Keys.Back || (Keys)key == Keys.Enter || (Keys)key == Keys.Escape)
                        Send(control, 0x102, (int)key); // the character these keys give
                    Send(control, 0x101, (int)key); // WM_KEYUP
                }
                Pump(30);
            }
        }

        private static void Send(Control control, int message, int parameter)
        {
            var m = Message.Create(control.Handle, message, (IntPtr)parameter, IntPtr.Zero);
            // The control's preprocessing sees the message first; only a message it does not
            // process goes on to WndProc, as the message loop would do.
            if (control.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                WndProc.Invoke(control, new object[] { m });
        }

        public void Leave()
        {
            other.Focus();
            Pump(50);
        }

        /// <summary>
        /// Runs the message loop for the given time, so posted work and timers get their turn; the
        /// duration is approximate since it follows the clock in 5 ms steps.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static void Wait(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // A short pump after the condition holds lets follow-on handlers finish.
            Pump(50);
        }

        /// <summary>
        /// Both methods answer OK, so the view carries on as if the user had closed the dialog.
        /// </summary>
        DialogResult IUcMessageService.ShowError(MessageInfoContext context)
        {
            Messages.Enqueue(context.Message);
            return DialogResult.OK;
        }

        DialogResult IUcMessageService.ShowExclamation(MessageInfoContext context)
        {
            Messages.Enqueue(context.Message);
            return DialogResult.OK;
        }
    }
}
