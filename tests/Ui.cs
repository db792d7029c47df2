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
            Assert.True(thread.Join(30000), "the forms did not finish");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Answers the program's start-up dialogs as a user would: the stand-in's server and login
        /// in the settings dialog, then the file in the file dialog. Any other new window but the
        /// program's own is closed, and its message kept in shown.
        /// </summary>
        public static Action<Form> User(string file, List<string> shown)
        {
            return form =>
            {
                if (form is uiModifyConfig)
                {
                    Field<TextBox>(form, "uxServerName").Text = StandIn.DataSource;
                    Field<TextBox>(form, "uxUserID").Text = "sa";
                    Field<TextBox>(form, "uxPassword").Text = "pw";
                    Field<Button>(form, "uxModifyButton").PerformClick();
                }
                else if (form.Text == "Open")
                {
                    All(form).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    All(form).OfType<Button>().First(button => button.Text == "Open").PerformClick();
                }
                else if (!(form is Form1) && !(form is uiProcessing))
                    shown.Add(Close(form));
            };
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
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
