// Test helper: runs window code on one STA thread and answers the modal boxes it opens.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Interop.Office.Core;

// One window test at a time: Ui.Boxes belongs to the last Run.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GearDesign.Tests
{
    static class Ui
    {
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        // Texts of the modal boxes answered during the last Run.
        internal static List<string> Boxes = new List<string>();

        static Ui()
        {
            var t = new Thread(() => { foreach (var a in Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        // Runs f on the UI thread; each modal form opened meanwhile goes to answer (default: closed).
        internal static T Run<T>(Func<T> f, Action<Form> answer = null)
        {
            T r = default; Exception ex = null; var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                Boxes = new List<string>();
                var tm = new System.Windows.Forms.Timer { Interval = 50 };
                tm.Tick += (s, e) =>
                {
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    {
                        Boxes.Add(m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(m) as string ?? m.Text);
                        (answer ?? (x => x.Close()))(m);
                    }
                };
                tm.Start();
                try { r = f(); } catch (Exception e) { ex = e is TargetInvocationException ? e.InnerException : e; }
                finally { tm.Dispose(); done.Set(); }
            });
            done.Wait();
            if (ex != null) ExceptionDispatchInfo.Capture(ex).Throw();
            return r;
        }

        internal static void Run(Action a, Action<Form> answer = null) => Run(() => { a(); return 0; }, answer);

        // Opens the window as Program does, runs the job on it and closes it.
        internal static void Window(Action<GearExpertForm> job, Action<Form> answer = null) => Run(() =>
        {
            var f = new GearExpertForm();
            try { f.Show(); job(f); } finally { f.Dispose(); }
        }, answer);

        // Calls the event handler name of o as its control would.
        internal static void Call(object o, string name, EventArgs e = null) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, new object[] { null, e ?? EventArgs.Empty });

        // Answers an open or save file dialog with the file path.
        internal static Action<Form> FileName(string path) => f =>
        {
            Control[] all = Controls(f).ToArray();
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)f.AcceptButton).PerformClick();
        };

        internal static IEnumerable<Control> Controls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Controls(k)));
    }
}
