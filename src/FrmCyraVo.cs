/*
 * Hosts a scraping tool's window: it maps category choices to ids, writes log entries tagged with
 * ToolName to the AxLog control, relabels its controls from the current UiText config, and runs
 * page scrolling, list gathering and detail fetching as async work. ScrollAndNextPage, GetList and
 * GetDetail each build a state object that points back at this form, set its state to -1 and start
 * it through an async builder. Only GetList hands back a Task the caller can await.
 */
using Obsalin.Shared;
using Sunny.UI;
using System.Threading.Tasks;
using System.Windows.Forms;
using Z.ExtensionMethods;
using WebView2.DevTools.Dom;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Obsalin
{
    public partial class FrmCyraVo : FrmWithCallBack
    {
        /// <summary>
        /// Passed as the source name on every entry that AddLog writes.
        /// </summary>
        public string ToolName;
        /// <summary>
        /// May be null; AddLog and TranslateForm skip it in that case.
        /// </summary>
        private AxLog Log;
        private AxScrape Result;

        /// <summary>
        /// Tests Category against each SERT value in turn and returns the id paired with the first
        /// match, so earlier branches win; a null or unmatched category returns an empty string.
        /// </summary>
        private string GetCategoryId(string Category)
        {
            string Result = "";
            if (Category == Module1.SERT("", 457028402))
                Result = Module1.SERT("", 2026763211);
            else if (Category == Module1.SERT("", 1924680642))
                Result = Module1.SERT("", 1827466866);
            else if (Category == Module1.SERT("", 2144746280))
                Result = Module1.SERT("", 2003124757);
            else if (Category == Module1.SERT("躒躔躗", 1603636929))
                Result = Module1.SERT("", 197281434);
            else if (Category == Module1.SERT("", 954617551))
                Result = Module1.SERT("ꮥꮓꮒꮗꮘ", 740535286);
            else if (Category == Module1.SERT("ᵝᵺᵯᵺᵧᵡᵠᴮᵙᵯᵩᵡᵠ", 365632782))
                Result = Module1.SERT("", 1545575742);
            else if (Category == Module1.SERT("", 1063076192))
                Result = Module1.SERT("昞晒昞", 1888380458);
            return Result;
        }

        public void ShowWaiting(int inSecond)
        {
            // The popup is owned by this form and keeps the seconds count it should wait.
            WaitingState waiting = new WaitingState();
            waiting.Owner = this;
            waiting.inSecond = inSecond;
            // Invoke runs Show on the UI thread, so background work can call this method; the
            // caller blocks until Show returns.
            Invoke(new Action(waiting.Show));
        }

        public void AddLog(string Message, string Category = "Info", bool AddToDebug = true)
        {
            // Without a log control the message is dropped silently.
            if (Log != null)
                Log.AddData(ToolName, Message, Category, AddToDebug);
        }

        public void TranslateForm()
        {
            // Reads the current UiText each call, so calling this again after the config changes
            // relabels the form.
            UiText Translation = BaseConfig<UiText>.Current;
            LblCategory.Text = Translation.Category;
            LblLimitResults.Text = Translation.LimitResults;
            LblData.Text = Translation.Data;
            LblSaveToList.Text = Translation.SaveToList;
            LblOptions.Text = Translation.Options;
            IsDebug.Text = Translation.IsDebug;
            IsLoadImages.Text = Translation.IsLoadImages;
            BtnProses.Text = Translation.Start;
            BtnContinue.Text = Translation.Continue;
            BtnExportToExcel.Text = Translation.ExportToExcel;
            BtnOtherOptions.Text = Translation.OtherOptions;
            BtnActions.Text = Translation.Actions;
            MnClearCache.Text = Translation.ClearCache;
            MnTest.Text = Translation.Test;

            TabProcess.Text = Translation.Process;
            TabResult.Text = Translation.Results;
            TabLogs.Text = Translation.Logs;

            // The child controls translate their own text when they are present.
            Log?.Translate();
            Result?.Translate();
        }

        [DebuggerStepThrough]
        [AsyncStateMachine(typeof(ScrollPageState))]
        public void ScrollAndNextPage()
        {
            ScrollPageState stateMachine = new ScrollPageState();
            stateMachine.builder = AsyncVoidMethodBuilder.Create();
            stateMachine.form = this;
            // A state of -1 marks the machine as not started; Start then runs it on this thread
            // until its first await.
            stateMachine.state = -1;
            stateMachine.builder.Start(ref stateMachine);
        }

        [DebuggerStepThrough]
        [AsyncStateMachine(typeof(ListState))]
        public Task<List<WebView2.DevTools.Dom.HtmlElement>> GetList()
        {
            ListState stateMachine = new ListState();
            stateMachine.builder = AsyncTaskMethodBuilder<List<WebView2.DevTools.Dom.HtmlElement>>.Create();
            stateMachine.form = this;
            stateMachine.state = -1;
            stateMachine.builder.Start(ref stateMachine);
            // This Task completes with the collected elements once the state machine finishes.
            return stateMachine.builder.Task;
        }

        [DebuggerStepThrough]
        [AsyncStateMachine(typeof(DetailState))]
        public void GetDetail()
        {
            DetailState stateMachine = new DetailState();
            // A void builder gives callers no Task, so they cannot await this work or see its
            // failures.
            stateMachine.builder = AsyncVoidMethodBuilder.Create();
            stateMachine.form = this;
            stateMachine.state = -1;
            stateMachine.builder.Start(ref stateMachine);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, while the base
            // class is called in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
