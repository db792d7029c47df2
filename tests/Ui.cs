using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RestoreDB.Tests
{
    /// <summary>
    /// Runs the program's forms on a thread of their own, as its main thread would, and answers
    /// each window that opens meanwhile (message boxes and dialogs block until closed).
    /// </summary>
    internal static class Ui
    {
        public static void Run(Action body, Action<Form> answer)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                HashSet<Form> seen = new HashSet<Form>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.Visible && seen.Add(form))
                            answer(form);
                };
                timer.Start();
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the forms did not finish");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Closes a window and returns the message it showed: a message box's text, or the
        /// uxMessage of the program's own boxes.
        /// </summary>
        public static string Close(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string message = text != null ? (string)text.GetValue(form) : Field<Control>(form, "uxMessage").Text;
            form.Close();
            return message;
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
