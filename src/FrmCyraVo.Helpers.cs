/*
 * Shared form-state routines for the scrape. StopScrape unlocks the inputs and saves the session.
 * RestoreSessionState relocks them and resumes the detail pass when targets remain. The remaining
 * helpers manage the countdown label, the browser's URL filters and the progress bar.
 */
using Microsoft.Web.WebView2.Core;
using Sunny.UI;
using System;

namespace Obsalin
{
    public partial class FrmCyraVo : FrmWithCallBack
    {

        /// <summary>
        /// Sets both flags so that the listing loop and the detail loop each end at their next
        /// check. The export button shows only when there are results.
        /// </summary>
        void StopScrape()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = UiText.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            // Setting LastUpdate makes the SaveSession(false) below actually write.
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        /// <summary>
        /// Does nothing but hide BtnContinue when no targets are left. Unlike Start, it keeps
        /// BtnAddList and BtnRefreshList enabled and leaves the progress bar's range untouched.
        /// </summary>
        void RestoreSessionState()
        {
            BtnContinue.Visible = false;

            if (Session.Targets.Count > 0)
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                // IsStopScroll stays true so that only the detail pass resumes, not listing
                // collection.
                Session.IsStopScroll = true;
                BtnProses.Text = UiText.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                GetDetail();
            }
        }

        void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        /// <summary>
        /// Splits the setting on "|" and keeps empty entries, so "a||b" gives three patterns. A
        /// null or empty setting leaves the browser filters unchanged.
        /// </summary>
        void ApplyFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                var filterUrls = Session.Cfg.FilterUrls.Split("|", StringSplitOptions.None);
                Browser.InitFilterUrl(filterUrls, CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// ProgressBar throws ArgumentOutOfRangeException when Value goes past Maximum. Start sets
        /// Maximum to TargetLimit to match one increment per target.
        /// </summary>
        void AdvanceProgress()
        {
            Progres.Value = Progres.Value + 1;
        }
    }
}
