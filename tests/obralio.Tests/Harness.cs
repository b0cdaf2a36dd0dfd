/*
 * Builds the program's master form inside the test process, reaches its private fields and
 * handlers by reflection, and waits for the board's asynchronous answers by pumping window
 * messages. The constructor points the current folder at the program assembly, copies the needed
 * files to the host's startup path, starts a timer that answers any message box, then creates,
 * resumes and shows the master. Dispose closes the master and deletes only the files it copied.
 * The row accessors walk from the master to the card array, then the device array, then a named
 * member. Tests run one at a time, as the assembly attribute asks, because each App shares the
 * current folder, those files and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace obralio.Tests
{
    /// <summary>
    /// Starts the program's own MasterForm as Program.Main does, and drives its forms through their own
    /// handlers, pumping the window messages until the board's answers have arrived.
    /// </summary>
    public sealed class App : IDisposable
    {
        /// <summary>
        /// Lets reflection reach private and static members as well as public instance ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public readonly MasterForm Master;
        public readonly List<string> Boxes = new List<string>();    // texts of the message boxes shown
        /// <summary>
        /// Read on every tick, so a test can change it before a box appears.
        /// </summary>
        public DialogResult Answer = DialogResult.OK;               // how the message boxes are answered
        /// <summary>
        /// A WinForms timer ticks on the UI thread only while messages are pumped, through Pump,
        /// Until or a modal loop.
        /// </summary>
        readonly System.Windows.Forms.Timer boxWatcher = new System.Windows.Forms.Timer();

        // Under the test host, Application.StartupPath is the host's folder, not the program's:
        // the program's own files are put there while a test runs.
        static readonly string[] ProgramFiles = { "DefaultSetting.plyr", "norbetra_ioctl_apl.bat" };
        /// <summary>
        /// Files already present are neither copied nor deleted, so a file the host already had
        /// survives Dispose.
        /// </summary>
        readonly List<string> copied = new List<string>();

        public App()
        {
            // Relative names below, the file names and the Config*.plyr pattern, resolve against
            // this folder.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MasterForm).Assembly.Location);
            foreach (string name in ProgramFiles)
            {
                string there = Path.Combine(Application.StartupPath, name);
                // File.Copy without overwrite throws when the target exists, hence the skip.
                if (File.Exists(there)) continue;
                File.Copy(name, there);
                copied.Add(there);
            }
            // Removes Config*.plyr files left in the program folder before the master is built.
            foreach (string f in Directory.GetFiles(".", "Config*.plyr")) File.Delete(f);
            boxWatcher.Interval = 20;
            boxWatcher.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Matched by type name, since the program's message box form is reached only
                    // by name here.
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    Boxes.Add((string)Get(f, "msgbox_text"));
                    // On a modal form, setting DialogResult closes it; one box is handled per 20
                    // ms tick because of the break.
                    f.DialogResult = Answer;
                    break;
                }
            };
            // Started before the master is built, so boxes raised while it is built or resumed are
            // answered too.
            boxWatcher.Start();
            Master = new MasterForm();
            Program.appSetting.Resume(Master);
            Master.Show();
            Pump();
        }

        public void Dispose()
        {
            // Pumping after Close lets the closing handlers run before the timer is disposed and
            // the files removed.
            Master.Close();
            Pump();
            boxWatcher.Dispose();
            foreach (string there in copied) File.Delete(there);
        }

        // --- the master's rows ---
        public int CardCount { get { return (int)Get(Master, "miInstalledCardNum"); } }
        /// <summary>
        /// For example, Row&lt;Button&gt;(0, 0, "BtnSetting") reads mCard[0].Device[0].BtnSetting;
        /// an index past an array's end throws from GetValue.
        /// </summary>
        public Array Cards { get { return (Array)Get(Master, "mCard"); } }
        public object Card(int card) { return Cards.GetValue(card); }
        public object Device(int card, int dev) { return ((Array)Get(Card(card), "Device")).GetValue(dev); }
        public T Row<T>(int card, int dev, string name) { return (T)Get(Device(card, dev), name); }
        public frmMain Player(int card = 0, int dev = 0) { return Row<frmMain>(card, dev, "PlayerForm"); }
        public frmMain.ScreenMode MasterMode(int card = 0, int dev = 0) { return Row<frmMain.ScreenMode>(card, dev, "ScreenMode"); }

        /// <summary>Setting: opens the device window and waits until the device is idle.</summary>
        public frmMain Open(int card = 0, int dev = 0)
        {
            Row<Button>(card, dev, "BtnSetting").PerformClick();
            frmMain f = Player(card, dev);
            // PerformClick runs the handler at once, but the window reaches Idle only later, so
            // this polls for up to 10 s.
            Until(() => f.Visible && Mode(f) == frmMain.ScreenMode.Idle);
            return f;
        }

        public static frmMain.ScreenMode Mode(frmMain f) { return (frmMain.ScreenMode)Get(f, "currentScreenMode"); }

        // --- reflection on the forms' own members ---
        public static object Get(object o, string name)
        {
            // GetField does not return private fields declared on a base class, so each base type
            // is searched in turn, fields before properties; the member nearest the runtime type
            // wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null) return p.GetValue(o, null);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }
        public static T C<T>(object o, string name) { return (T)Get(o, name); }
        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                // Overloads are matched only by name and argument count, and the first in
                // GetMethods order is invoked; Fire's null and EventArgs.Empty make two arguments.
                foreach (MethodInfo m in o.GetType().GetMethods(Any))
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                        return m.Invoke(o, args);
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
            throw new MissingMethodException(o.GetType().Name, name);
        }
        /// <summary>Runs a handler of the form as its control would.</summary>
        public static void Fire(object form, string handler) { Call(form, handler, null, EventArgs.Empty); }
        /// <summary>Types into a text box and leaves it: returns whether the form let the focus go.</summary>
        public static bool Type(object form, string box, string text, string handler)
        {
            TextBox txt = C<TextBox>(form, box);
            txt.Text = text;
            // Marked as edited, as typing would leave it.
            txt.Modified = true;
            var e = new System.ComponentModel.CancelEventArgs();
            // The box is the sender, as in a Validating event; the return is false when the
            // handler set Cancel.
            Call(form, handler, txt, e);
            return !e.Cancel;
        }
        public static void Drop(object form, string handler, string file)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            // One dropped path, with position 0,0 and no key state.
            Call(form, handler, null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        // --- message pump ---
        public static void Pump(int ms = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // do-while pumps at least once, even for ms 0.
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }
        public static void Until(Func<bool> done, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // A condition already true returns without pumping; on timeout the assertion fails
            // with this message.
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the board");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static string Messages(frmMain f) { return C<RichTextBox>(f, "rtxtMsgArea").Text; }

        /// <summary>A transport stream file of the given size in the temp folder.</summary>
        public static string Stream(int bytes, string name = "stream.ts")
        {
            string path = Path.Combine(Path.GetTempPath(), "obralio-" + name);
            // Zero-filled; each call with the same name overwrites the one file.
            File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }
    }
}
