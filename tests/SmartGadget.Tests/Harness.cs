using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartGadget.Tests
{
    // Starts SmartForm as Program does, on settings and WMI data written for each test. SmartForm
    // keeps its files in Application.StartupPath, which under the test host is the host's folder.
    public abstract class Harness : IDisposable
    {
        // Config's own file name: Application.ProductName differs when the test assembly asks.
        protected static readonly string CfgFile = (string)typeof(Config).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        protected static readonly string LogFile = Path.ChangeExtension(CfgFile, ".log");
        protected static readonly string Sample = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Harness).Assembly.CodeBase).LocalPath), "../../../../../stubs/wmi.xml"));
        private readonly List<Timer> timers = new List<Timer>();
        protected SmartForm form;

        protected Harness()
        {
            Environment.SetEnvironmentVariable("WMI_DATA", Sample);
            File.Delete(LogFile);
        }

        // Writes the settings file of a user who has seen the news and set the preferences.
        protected static void Settings(params string[] lines)
        {
            File.WriteAllLines(CfgFile, new[] { "NEWS=" + typeof(SmartForm).Assembly.GetName().Version, "FIRSTUSE=False" }.Concat(lines));
        }

        protected static string Wmi(string xml)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<wmi>" + xml + "</wmi>");
            Environment.SetEnvironmentVariable("WMI_DATA", file);
            return file;
        }

        protected SmartForm Start()
        {
            form = new SmartForm();
            return form;
        }

        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        protected void Call(string method, params object[] args)
        {
            typeof(SmartForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        protected void Click(string menuItem)
        {
            Field<ToolStripItem>(form, menuItem).PerformClick();
        }

        protected static List<Form> Open(string typeName)
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == typeName && !f.IsDisposed).ToList();
        }

        // Answers the next window of that type, such as a modal dialog that holds this thread.
        protected void When(string typeName, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Open(typeName).FirstOrDefault(x => x.Visible);
                if (f == null)
                    return;
                timer.Stop();
                answer(f);
            };
            timers.Add(timer);
            timer.Start();
        }

        protected void Preferences(Action<Preference> answer)
        {
            When("Preference", f => { answer((Preference)f); Field<Button>(f, "btnOK").PerformClick(); });
        }

        // Title and text of each balloon the tray shows.
        protected static List<string> Balloons()
        {
            return Open("BalloonWindow").Select(b => Field<string>(b, "title") + ": " + Field<string>(b, "text")).ToList();
        }

        public virtual void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            form?.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            File.Delete(CfgFile);
            File.Delete(LogFile);
        }
    }
}
