using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Ixtador.Tools;
using Microsoft.Win32;
using ObsaNex.Windows;
using Xunit;

namespace ObsaNex.Tests.Windows
{
    [CollectionDefinition("Windows")]
    public class WindowsCollection : ICollectionFixture<RegistryRestore> { }

    // Puts the program's registry settings back as they were before the window tests and removes their files.
    public sealed class RegistryRestore : IDisposable
    {
        private readonly Dictionary<string, object> m_Values;

        public RegistryRestore()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(UserSettings.RegistryPathVersion))
                m_Values = key?.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(UserSettings.RegistryPathVersion, false);
            if (m_Values != null)
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UserSettings.RegistryPathVersion))
                    foreach (var v in m_Values)
                        key.SetValue(v.Key, v.Value);
            Directory.Delete(Win.Root, true);
        }
    }

    internal static class Win
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "obsanex-" + Guid.NewGuid().ToString("N"));
        public static readonly string Capteur = Path.Combine(Bin, "fdi", "capteur.fdi");

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        // Application.StartupPath, where the program finds Resources\ and fdi\, comes from the process's first
        // argument: under the test host it is made the program's, as when the program is started. With no sound
        // card, each sound Mono's SoundPlayer plays spins a pool thread forever: ALSA is given a null device.
        static Win()
        {
            mono_runtime_set_main_args(1, new[] { Path.Combine(Bin, "ObsaNexWindows.exe") });
            Directory.CreateDirectory(Root);
            File.WriteAllText(Path.Combine(Root, "asound.conf"), "pcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(Root, "asound.conf"));
        }

        // The settings of a first start (none stored), projects in a new temporary folder; returns that folder.
        public static string Settings()
        {
            Registry.CurrentUser.DeleteSubKeyTree(UserSettings.RegistryPathVersion, false);
            UserSettings.Load();
            string dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            UserSettings.ProjectPath = Path.Combine(dir, "agi");
            return dir;
        }

        // One STA thread with a message loop, as Program.Main runs the program, holds every window: under Mono
        // every WinForms synchronization context (through which the devices report) posts to the first such thread.
        private static readonly Control s_Ui = StartUi();

        private static Control StartUi()
        {
            Control ui = null;
            var ready = new ManualResetEventSlim();
            var t = new Thread(() => { ui = new Control(); ui.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.Wait();
            return ui;
        }

        // Runs body on that thread (a window it leaves waiting is closed after 15 s), closes the windows it left
        // open and rethrows what it threw.
        public static void Sta(Action body)
        {
            Exception error = null;
            s_Ui.Invoke((Action)(() =>
            {
                try { Dialogs(body, d => false); }
                catch (Exception e) { error = e; }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f is frmMain)
                        Get<GpsControl>(f, "theGpsControl").Stop();
                    f.Close();
                }
            }));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        // The main window shown and loaded, its timer stopped (the tests call its ticks); popups: what opened meanwhile.
        public static frmMain Main(out List<string> popups)
        {
            frmMain f = null;
            popups = Dialogs(() => { f = new frmMain(); f.Show(); });
            Get<System.Windows.Forms.Timer>(f, "timer1").Enabled = false;
            return f;
        }

        public static frmMain Main()
        {
            frmMain f = Main(out List<string> popups);
            Assert.Empty(popups);
            return f;
        }

        public static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o);

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // A ribbon command or the timer, as the designer joins them.
        public static void Click(frmMain f, string handler) => Call(f, handler, null, null);

        public static bool Pump(Func<bool> until)
        {
            for (var sw = Stopwatch.StartNew(); !until() && sw.ElapsedMilliseconds < 15000; Thread.Sleep(20))
                Application.DoEvents();
            return until();
        }

        // Runs call while a timer gives each modal window that opens to handle until it returns true (by default
        // it is closed; after 15 s too); returns the windows' type names, or a message box's text.
        public static List<string> Dialogs(Action call, Func<Form, bool> handle = null)
        {
            var seen = new Dictionary<Form, Stopwatch>();
            var done = new HashSet<Form>();
            var names = new List<string>();
            handle = handle ?? (d => true);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal && !done.Contains(x)).ToArray())
                    {
                        if (!seen.ContainsKey(d))
                        {
                            seen[d] = Stopwatch.StartNew();
                            names.Add(d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(d) as string ?? d.GetType().Name);
                        }
                        if (handle(d) || seen[d].ElapsedMilliseconds > 15000)
                        {
                            done.Add(d);
                            if (d.Visible && d.DialogResult == DialogResult.None)
                                d.Close();
                        }
                    }
                };
                timer.Start();
                call();
            }
            return names;
        }

        // Create an object of class cls from the ribbon: the class chosen, then the attributes accepted once
        // attributesReady says so.
        public static void CreateObject(frmMain f, string cls, Func<Form, bool> attributesReady = null) =>
            Dialogs(() => Click(f, "cmCreateFeature_ItemClick"), d =>
            {
                if (d is dlgCreateObject)
                    Get<ComboBoxEdit>(d, "cbClass").SelectedItem = cls;
                else if (attributesReady != null && !attributesReady(d))
                    return false;
                Get<SimpleButton>(d, "cmOk").PerformClick();
                return true;
            });
    }
}
