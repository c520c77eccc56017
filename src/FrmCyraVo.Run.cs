/*
 * Builds the per-account scrape form around a shared AppSession that is persisted to a JSON file.
 * The constructor creates the log and result views before LoadSession assigns their data. Start
 * locks the inputs and begins the run. CollectTargets pages through listings into Session.Targets
 * and then starts the detail pass. Two timers keep the session file current and push unsaved leads
 * to the chosen list.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    public partial class FrmCyraVo : FrmWithCallBack
    {
        public AppSession Session;
        public Account Account;
        public object FrmMenu;
        public WebView2DevToolsContext Driver;
        /// <summary>
        /// Holds the LastUpdate value at the last load or write. SaveSession(false) compares
        /// against it to skip unchanged sessions.
        /// </summary>
        private DateTime savedUpdate;

        /// <summary>
        /// The fresh Session is replaced by LoadSession when a file exists. Log and Result must
        /// exist first because LoadSession assigns their data.
        /// </summary>
        public FrmCyraVo(Account account, dynamic frmMenu)
        {
            InitializeComponent();
            Account = account;
            FrmMenu = frmMenu;
            ToolName = account.Code;
            Session = new AppSession(account.Code, ToolName, new AppSettings());
            Log = new AxLog { Dock = DockStyle.Fill };
            Result = new AxScrape { Dock = DockStyle.Fill };
            TabLogs.Controls.Add(Log);
            TabResult.Controls.Add(Result);
            Driver = new WebView2DevToolsContext(Browser.WebView.CoreWebView2);
            if (File.Exists(SessionFile))
                LoadSession();
            RefreshLists();
            TranslateForm();
            App.TranslateForms.Add(this);
        }

        /// <summary>
        /// For example, Code "shop" and Id 7 give Sessions/shop_7.json under the application's base
        /// directory.
        /// </summary>
        private string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sessions", Account.Code + "_" + Account.Id + ".json");

        /// <summary>Reads back the session that SaveSession wrote: results, logs, settings and targets left.</summary>
        private void LoadSession()
        {
            Session = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile));
            // A session saved mid-run is loaded as stopped, and continuing is left to BtnContinue.
            Session.IsProcessing = false;
            // Matching savedUpdate here means a later unforced save writes only after something
            // changes.
            savedUpdate = Session.LastUpdate;
            Result.Datas = Session.Results;
            Log.Datas = Session.Logs;
            Category.Text = Session.Category;
            LimitResults.Value = Session.TargetLimit;
            IsDebug.Checked = Session.IsDebug;
            IsLoadImages.Checked = Session.IsLoadImage;
            BtnContinue.Visible = Session.Targets.Count > 0;
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
        }

        /// <summary>Writes the session to the account's file; unless forced, only when it has changed since the last write.</summary>
        public void SaveSession(bool force)
        {
            // Forced saves, such as the 5000 ms timer and ResetCount, always write.
            if (!force && Session.LastUpdate == savedUpdate)
                return;
            Session.SetData(Result.Datas, Log.Datas);
            savedUpdate = Session.LastUpdate;
            // Creates the Sessions folder on the first save. It is a no-op once the folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(SessionFile));
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        /// <summary>
        /// Forces the save so the zeroed counters persist even when LastUpdate has not moved.
        /// </summary>
        public void ResetCount()
        {
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            SaveSession(true);
        }

        public void Start()
        {
            Session.Category = Category.Text;
            Session.TargetLimit = (int)LimitResults.Value;
            Session.IsDebug = IsDebug.Checked;
            Session.IsLoadImage = IsLoadImages.Checked;
            // Clears any unfinished targets and restarts at page 1, so Start never resumes an
            // earlier run.
            Session.Targets.Clear();
            Session.Page = 1;
            Session.LastProcess = "";
            Session.IsProcessing = true;
            Session.IsStopScroll = false;

            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnAddList.Enabled = false;
            BtnRefreshList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            BtnContinue.Visible = false;
            BtnExportToExcel.Visible = false;
            BtnProses.Text = UiText.Current.Stop;
            // Sizes the bar to the target limit because each collected target advances it by one.
            Progres.Maximum = Session.TargetLimit;
            Progres.Value = 0;
            Progres.Visible = true;
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;

            // URL filters are applied before the first navigation.
            ApplyFilterUrls();
            ScrollAndNextPage();
        }

        /// <summary>Collects targets from the listing pages, page after page, then reads their details.</summary>
        private async Task CollectTargets()
        {
            try
            {
                // The first page URL is the SiteUrl app setting followed by the category id.
                string url = ConfigurationManager.AppSettings["SiteUrl"] + GetCategoryId(Session.Category);
                while (Session.IsProcessing && !Session.IsStopScroll)
                {
                    AddLog(string.Format("{0}. {1}", UiText.Current.GetList, Session.Page));
                    await Browser.NavigateAndWaitAsync(url, 30000);
                    await Pause(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                    foreach (HtmlElement item in await GetList())
                    {
                        // The limit is checked before each add, and a URL already queued is
                        // skipped.
                        if (Session.Targets.Count >= Session.TargetLimit)
                            break;
                        var target = new LeadTarget
                        {
                            Name = await item.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", item),
                            Url = await item.EvaluateFunctionAsync<string>("function(e){ return e.href }", item)
                        };
                        if (Session.Targets.Exists(t => t.Url == target.Url))
                            continue;
                        Session.Targets.Add(target);
                        AdvanceProgress();
                    }
                    HtmlElement next = await Driver.FindElementSafe("a.next", false);
                    // Ends after the limit is reached or when the page has no "a.next" link. That
                    // link's href becomes the next page's URL.
                    if (Session.Targets.Count >= Session.TargetLimit || next == null)
                        break;
                    url = await next.EvaluateFunctionAsync<string>("function(e){ return e.href }", next);
                    Session.Page++;
                    AddLog(UiText.Current.NextPage);
                    await Pause(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                }
                // A stop during collection returns without starting the detail pass.
                if (!Session.IsProcessing)
                    return;
                Session.IsStopScroll = true;
                GetDetail();
            }
            catch (Exception ex)
            {
                AddLog(string.Format(UiText.Current.UnknownException, UiText.Current.GetList, ex.Message), "Error");
                StopScrape();
            }
        }

        /// <summary>Waits a random number of seconds between min and max, shown by the waiting indicator.</summary>
        private async Task Pause(int min, int max)
        {
            // Interval is in seconds: a draw of 3 shows a 3 second countdown and waits 3000 ms.
            int interval = new RandomGenerator().RandomNumber(min, max);
            ShowWaiting(interval);
            await Task.Delay(interval * 1000);
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
                StopScrape();
            else
                Start();
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            RestoreSessionState();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var form = new FrmCyraVoSetting(Session))
                form.ShowDialog(this);
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // Waiting.Tag must hold the remaining seconds as an int. A value of 3 counts down 2,
            // 1, 0 over three one-second ticks, and the indicator hides at 0.
            int second = (int)Waiting.Tag - 1;
            Waiting.Tag = second;
            Waiting.Text = string.Format(UiText.Current.Waiting, second);
            if (second <= 0)
                HideWaitingIndicator();
        }

        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(true);
        }

        /// <summary>Saves each lead not yet saved to the chosen list and counts what became of it.</summary>
        private void timerSaveToDb_Tick(object sender, EventArgs e)
        {
            // With no list chosen nothing is saved, and the leads stay pending for the next tick.
            if (SaveToList.SelectedIndex < 0)
                return;
            // The index works because RefreshLists fills the combo box from ListIdsStr in the same
            // order as ListIds.
            string listId = Session.ListIds[SaveToList.SelectedIndex];
            foreach (Lead lead in Result.Datas.Where(x => x.Progres < 2).ToList())
            {
                if (Session.Cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(lead.Phone))
                    Session.JmlIgnored++;
                else if (LeadLists.Save(listId, lead))
                    Session.JmlInsert++;
                else
                    Session.JmlUpdate++;
                // Every outcome marks the lead with Progres 2, so each lead is handled once. A
                // true result from Save counts as an insert and false as an update.
                lead.Progres = 2;
            }
        }

        private void RefreshLists()
        {
            List<LeadList> lists = LeadLists.GetLists();
            Session.ListIds = lists.Select(x => x.Id).ToList();
            Session.ListIdsStr = lists.Select(x => x.Name).ToList();
            // The chosen name is reselected after the rebuild. If it is gone, FindStringExact
            // returns -1 and nothing stays selected.
            string chosen = SaveToList.Text;
            SaveToList.Items.Clear();
            SaveToList.Items.AddRange(Session.ListIdsStr.ToArray());
            SaveToList.SelectedIndex = SaveToList.FindStringExact(chosen);
        }

        private void BtnRefreshList_Click(object sender, EventArgs e)
        {
            RefreshLists();
        }

        private void BtnAddList_Click(object sender, EventArgs e)
        {
            // Adds a list only when a name is typed that is not already among the items.
            if (SaveToList.Text == "" || SaveToList.FindStringExact(SaveToList.Text) >= 0)
                return;
            LeadLists.AddList(SaveToList.Text);
            RefreshLists();
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel|*.xlsx", FileName = ToolName + ".xlsx" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ExportToExcel(dialog.FileName);
        }

        private void ExportToExcel(string file)
        {
            using (var book = new XLWorkbook())
            {
                // Writes all results as a table starting at cell A1 on a sheet named from the UI
                // text.
                book.AddWorksheet(UiText.Current.Results).Cell(1, 1).InsertTable(Result.Datas.ToList());
                book.SaveAs(file);
            }
        }

        private void BtnActions_Click(object sender, EventArgs e)
        {
            MnActions.Show(BtnActions, 0, BtnActions.Height);
        }

        private void MnClearCache_Click(object sender, EventArgs e)
        {
            Browser.WebView.CoreWebView2.ClearBrowsingData();
        }

        /// <summary>Reads the page that the browser shows as one target.</summary>
        private void MnTest_Click(object sender, EventArgs e)
        {
            if (Browser.WebView.Source == null)
                return;
            // Replaces the target queue with the page currently shown, so the detail pass reads
            // just that page.
            Session.Targets = new List<LeadTarget> { new LeadTarget { Name = Browser.WebView.CoreWebView2.DocumentTitle, Url = Browser.WebView.Source.ToString() } };
            Session.IsProcessing = true;
            GetDetail();
        }
    }
}
