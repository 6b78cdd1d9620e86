using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CustomCofiguration.Tests
{
    /// <summary>
    /// Drives frmMain's private handlers under Xvfb. The dialogs a handler opens (its message boxes, its sub-forms)
    /// are answered from a timer of the UI thread, which runs inside their modal loops: a message box is read and
    /// closed, any other dialog is handed to the next of the given steps.
    /// </summary>
    internal static class Ui
    {
        public static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>Runs the named handler of the form; returns the texts of the message boxes it showed.</summary>
        public static List<string> Click(Form form, string handler, params Action<Form>[] steps) =>
            ClickAs(form, form, handler, steps);

        /// <summary>Runs the named handler as raised by the given control (a handler shared by several buttons).</summary>
        public static List<string> ClickAs(Form form, object sender, string handler, params Action<Form>[] steps)
        {
            var messages = new List<string>();
            var handled = new HashSet<Form>();
            var queue = new Queue<Action<Form>>(steps);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (dialog == form || !dialog.Visible || !handled.Add(dialog)) continue;
                        if (dialog.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog));
                            dialog.BeginInvoke((Action)dialog.Close);
                        }
                        else if (queue.Count > 0)
                        {
                            var step = queue.Dequeue();
                            dialog.BeginInvoke((Action)(() => step(dialog)));
                        }
                    }
                };
                timer.Start();
                form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { sender, EventArgs.Empty });
                Pump(() => false, 300);
            }
            return messages;
        }

        /// <summary>Runs the message loop until the condition holds (or the time is up).</summary>
        public static bool Pump(Func<bool> until, int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>Clicks the dialog's button of that text.</summary>
        public static void Press(Form dialog, string text) =>
            AllControls(dialog).OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary>Types the query into the SQL editor (QuerySQLForm) and saves it.</summary>
        public static void SaveQuery(Form editor, string sql)
        {
            AllControls(editor).OfType<RichTextBox>().Single().Text = sql;
            Press(editor, "Save");
        }

        public static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
    }
}
