using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Scale.Tests
{
    /// <summary>
    /// Runs windows on STA threads (under Xvfb) and answers their message boxes from the test thread.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static Thread StartSta(ThreadStart body)
        {
            Thread thread = new Thread(body);
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Runs form in its own message loop and returns once it is shown.
        /// </summary>
        public static T Show<T>(Func<T> create) where T : Form
        {
            T form = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            StartSta(() =>
            {
                form = create();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            if (!shown.WaitOne(30000))
            {
                throw new TimeoutException("window not shown");
            }
            return form;
        }

        public static T Find<T>(int timeoutMs = 20000) where T : Form
        {
            return Wait(() => Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible), timeoutMs, typeof(T).Name);
        }

        /// <summary>
        /// Waits for a message box, answers it and returns its text.
        /// </summary>
        public static String Answer(DialogResult answer = DialogResult.OK, int timeoutMs = 20000)
        {
            Form box = Wait(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible), timeoutMs, "message box");
            String text = (String)box.GetType().GetField("msgbox_text", Any).GetValue(box);
            box.Invoke((Action)(() => box.DialogResult = answer));
            Wait(() => box.Visible ? null : box, timeoutMs, "message box to close");
            return text;
        }

        /// <summary>
        /// Calls a (private) method of the form on its own thread without waiting for it.
        /// </summary>
        public static void Post(Control control, String method, params Object[] args)
        {
            control.BeginInvoke((Action)(() => Invoke(control, method, args)));
        }

        /// <summary>
        /// Calls a (private) method of the form on its own thread and waits for its result.
        /// </summary>
        public static Object Call(Control control, String method, params Object[] args)
        {
            return control.Invoke((Func<Object>)(() => Invoke(control, method, args)));
        }

        public static void Run(Control control, Action action)
        {
            control.Invoke(action);
        }

        public static T Get<T>(Object target, String field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static T Wait<T>(Func<T> probe, int timeoutMs, String what) where T : class
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                T value = probe();
                if (value != null)
                {
                    return value;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("waited in vain for " + what);
        }

        private static Object Invoke(Object target, String method, Object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }
    }
}
