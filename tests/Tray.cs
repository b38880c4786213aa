using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SysTraySample.Tests
{
    // Reaches the program's own tray icon and menu, as a user's clicks would.
    static class Tray
    {
        public static NotifyIcon Icon(Form form)
        {
            return (NotifyIcon)typeof(Form).GetField("_NotifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static MenuItem Item(Form form, string part)
        {
            return Icon(form).ContextMenu.MenuItems.Cast<MenuItem>().Single(item => item.Text.Contains(part));
        }

        // Raises one of the icon's events through its own private On... method, as a click on the icon does.
        public static void Raise(Form form, string method, EventArgs e)
        {
            typeof(NotifyIcon).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Icon(form), new object[] { e });
        }

        // Clicks the item; a timer hands the first modal dialog that comes up to answer, which must close it. Returns that dialog, or null.
        public static System.Windows.Forms.Form ClickAndAnswer(MenuItem item, Action<System.Windows.Forms.Form> answer)
        {
            System.Windows.Forms.Form dialog = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(form => form.Modal);
                    if (dialog != null)
                    {
                        timer.Stop();
                        answer(dialog);
                    }
                };
                timer.Start();
                item.PerformClick();
            }
            return dialog;
        }

        // Runs the message loop as Main does; act runs inside it. Fails if the loop is still running after 10 s.
        public static void RunLoop(Action act)
        {
            bool timedOut = false;
            var start = new Timer { Interval = 100 };
            var guard = new Timer { Interval = 10000 };
            start.Tick += (s, e) => { start.Stop(); act(); };
            guard.Tick += (s, e) => { guard.Stop(); timedOut = true; Application.ExitThread(); };
            start.Start();
            guard.Start();
            Application.Run();
            start.Dispose();
            guard.Dispose();
            Xunit.Assert.False(timedOut, "the message loop did not end");
        }
    }
}
