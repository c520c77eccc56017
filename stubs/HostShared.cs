// Stand-in for the host program's shared library (Obsalin.Shared and the host types in Obsalin):
// the plug-in interface, the account, the template view, the log, results and browser controls,
// the lead types, the helpers and the host's lists, written from the plug-in's calls. Not the
// real host.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;
using WebView = Microsoft.Web.WebView2.WinForms.WebView2;

namespace Obsalin.Shared
{
    /// <summary>What the host calls on each account's plug-in.</summary>
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }
}

namespace Obsalin
{
    public class Account
    {
        public string Code { get; set; }
        public string Id { get; set; }
    }

    /// <summary>The host's view of one account: a header above the plug-in's working form.</summary>
    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, dynamic frmMenu, Form plugin)
        {
            Text = account.Code + " " + account.Id;
            ClientSize = new Size(1100, 700);
            plugin.TopLevel = false;
            plugin.FormBorderStyle = FormBorderStyle.None;
            plugin.Dock = DockStyle.Fill;
            Controls.Add(plugin);
            Controls.Add(new Label { Text = Text, Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft });
            plugin.Show();
        }
    }

    /// <summary>The base of the plug-in's working forms.</summary>
    public class FrmWithCallBack : UIForm { }

    public class LeadTarget
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class Lead
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Username { get; set; }
        public string ExtId { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Photo { get; set; }
        public string Search { get; set; }
        public string Category { get; set; }
        /// <summary>2 once the lead is saved to a list.</summary>
        public int Progres { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Tool { get; set; }
        public string Category { get; set; }
        public string Message { get; set; }
    }

    /// <summary>A grid over a list that grows from any thread.</summary>
    public class AxGrid<T> : UserControl
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private List<T> datas = new List<T>();

        public AxGrid() => Controls.Add(grid);

        public List<T> Datas
        {
            get => datas;
            set { datas = value; Refresh(); }
        }

        public void Translate() => grid.AutoResizeColumns();

        protected void Add(T data)
        {
            lock (datas) datas.Add(data);
            Refresh();
        }

        public override void Refresh()
        {
            if (InvokeRequired) { BeginInvoke(new Action(Refresh)); return; }
            grid.DataSource = null;
            grid.DataSource = datas.ToList();
        }
    }

    public class AxLog : AxGrid<Log>
    {
        public void AddData(string tool, string message, string category, bool addToDebug)
        {
            Add(new Log { Time = DateTime.Now, Tool = tool, Category = category, Message = message });
            if (addToDebug) App.Debug(message, category);
        }
    }

    public class AxScrape : AxGrid<Lead>
    {
        public void AddData(Lead lead) => Add(lead);
    }

    /// <summary>The host's browser panel.</summary>
    public class AxBrowser : UserControl
    {
        public AxBrowser() => Controls.Add(WebView);

        public WebView WebView { get; } = new WebView { Dock = DockStyle.Fill };

        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (string url in urls.Where(u => u != ""))
                WebView.CoreWebView2.AddWebResourceRequestedFilter("*" + url + "*", context);
        }

        public Task NavigateAndWaitAsync(string url, int timeout) =>
            Task.WhenAny(WebView.CoreWebView2.NavigateAsync(url), Task.Delay(timeout));
    }

    public static class DriverExtensions
    {
        /// <summary>The element, or null where nothing fits or the selector is not valid.</summary>
        public static async Task<HtmlElement> FindElementSafe(this WebView2DevToolsContext driver, string selector, bool logError)
        {
            try { return await driver.QuerySelectorAsync(selector); }
            catch (DomException ex) { if (logError) App.Debug(ex.Message, "Error"); return null; }
        }

        /// <summary>As FindElementSafe, waiting up to timeout milliseconds for the element.</summary>
        public static async Task<HtmlElement> WaitElementSafe(this WebView2DevToolsContext driver, string selector, bool logError, int timeout)
        {
            try { return await driver.WaitForSelectorAsync(selector, timeout); }
            catch (DomException ex) { if (logError) App.Debug(ex.Message, "Error"); return null; }
        }
    }

    public static class App
    {
        public static List<Form> TranslateForms { get; } = new List<Form>();

        public static void Debug(string message, string category) => Console.WriteLine("[{0}] {1}", category, message);
    }

    public static class StringHelper
    {
        public static string GetBetween(string text, string before, string after) => text.GetBetween(before, after);

        public static string Right(string text, int length) => text.Length <= length ? text : text.Substring(text.Length - length);

        /// <summary>The number's digits, a leading + kept.</summary>
        public static string FormatPhone(string phone, string phoneFormat, string filterPhoneInitial) =>
            (phone.TrimStart().StartsWith("+") ? "+" : "") + Regex.Replace(phone, "[^0-9]", "");
    }

    public class RandomGenerator
    {
        private static readonly Random random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max) => random.Next(min, max + 1);
    }

    public class LeadList
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The host's lists of leads, kept in memory; a lead is known by its url.</summary>
    public static class LeadLists
    {
        private static readonly List<LeadList> lists = new List<LeadList>();
        private static readonly Dictionary<string, Dictionary<string, Lead>> leads = new Dictionary<string, Dictionary<string, Lead>>();

        public static List<LeadList> GetLists()
        {
            lock (lists) return lists.ToList();
        }

        public static LeadList AddList(string name)
        {
            lock (lists)
            {
                var list = new LeadList { Id = (lists.Count + 1).ToString(), Name = name };
                lists.Add(list);
                leads[list.Id] = new Dictionary<string, Lead>();
                return list;
            }
        }

        /// <summary>Saves the lead to the list: true when it is new there, false when it replaced one.</summary>
        public static bool Save(string listId, Lead lead)
        {
            lock (lists)
            {
                bool inserted = !leads[listId].ContainsKey(lead.Url);
                leads[listId][lead.Url] = lead;
                return inserted;
            }
        }

        public static List<Lead> GetLeads(string listId)
        {
            lock (lists) return leads[listId].Values.ToList();
        }
    }
}
