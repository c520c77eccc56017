/*
 * Runs the shared test harness for the plug-in tests: SetUp clears the recorded state, deletes the
 * Sessions folder and starts a 100 ms timer that answers queued dialog actions and closes message
 * boxes, and TearDown disposes the timer, the shown forms and the site. Tests build plug-ins with
 * NewPlugin, queue answers with OnDialog and pump messages with WaitFor, because a Windows Forms
 * timer ticks only while messages are pumped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Obsalin.StandIn;
using Sunny.UI;

[assembly: Apartment(ApartmentState.STA)]

namespace Obsalin.Tests
{
    /// <summary>The host's menu, as the example host has it: it records the counts it is told.</summary>
    public class FrmMenu
    {
        public List<string> Counts = new List<string>();

        public void Signin(Account account, string count) => Counts.Add(count);
    }

    /// <summary>Starts a stand-in site and plug-ins as the host does, pumps their messages and closes their dialogs.</summary>
    public abstract class PluginTest
    {
        /// <summary>
        /// Holds the label texts of the message boxes the timer closed. WaitForCompletion counts
        /// these, and they are kept across runs within one test because only SetUp clears them.
        /// </summary>
        protected readonly List<string> Messages = new List<string>();
        private readonly List<Form> forms = new List<Form>();
        private readonly List<Func<Form, bool>> dialogActions = new List<Func<Form, bool>>();
        private StandInSite site;
        private System.Windows.Forms.Timer closer;

        [SetUp]
        public void OpenDialogCloser()
        {
            Messages.Clear();
            dialogActions.Clear();
            forms.Clear();
            string sessions = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sessions");
            // Deleting the folder keeps a session saved by an earlier test with the same account
            // id from being reopened.
            if (Directory.Exists(sessions))
                Directory.Delete(sessions, true);
            closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
                    dialogActions.RemoveAll(act => act(dialog));
                foreach (var dialog in Application.OpenForms.OfType<UIMessageForm>().ToList())
                {
                    Messages.Add(dialog.Controls.OfType<Label>().Single().Text);
                    dialog.Close();
                }
            };
            closer.Start();
        }

        [TearDown]
        public void CloseAll()
        {
            closer.Dispose();
            forms.ForEach(f => f.Dispose());
            site?.Dispose();
        }

        /// <summary>Serves the lines (page, id, name, phone, address) on the port of the SiteUrl setting.</summary>
        protected void StartSite(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            site = new StandInSite(file, 18081);
        }

        /// <summary>Does the action once on the next modal dialog of type T, as a user would.</summary>
        protected void OnDialog<T>(Action<T> action) where T : Form =>
            dialogActions.Add(f => f is T dialog && Do(() => action(dialog)));

        private static bool Do(Action action)
        {
            action();
            return true;
        }

        /// <summary>
        /// Builds one tab-separated site line. Item(2, 4) gives 2, 4, Shop 4, an empty phone and
        /// Street 4, so each lead is named and addressed by its id.
        /// </summary>
        protected static string Item(int page, int id, string phone = "") => page + "\t" + id + "\tShop " + id + "\t" + phone + "\tStreet " + id;

        protected AppPlugin NewPlugin(string id, FrmMenu menu = null)
        {
            var plugin = new AppPlugin(new Account { Code = "CyraVo", Id = id }, menu ?? new FrmMenu());
            forms.Add(plugin.PluginForm());
            plugin.PluginForm().Show();
            AppSettings cfg = plugin.FrmPlugin.Session.Cfg;
            // Zero intervals keep runs from waiting between list, page and detail requests. Tests
            // that need time to click between leads set the detail interval to 1 after this.
            cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
            return plugin;
        }

        /// <summary>
        /// A wrong name makes GetField return null, so the call throws.
        /// </summary>
        protected static T Get<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        protected static void Call(object form, string name, params object[] args) =>
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

        protected static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

        protected static List<Lead> Results(AppPlugin plugin) => Get<AxScrape>(plugin.FrmPlugin, "Result").Datas;

        /// <summary>Pumps the messages until done or the time is up.</summary>
        protected static void WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                // On timeout it returns without failing, so a run that never finishes shows up in
                // the assertions that follow.
                if (DateTime.Now > end)
                    return;
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Waits for the completion message of a run.</summary>
        protected void WaitForCompletion(int count = 1) => WaitFor(() => Messages.Count >= count);
    }
}
