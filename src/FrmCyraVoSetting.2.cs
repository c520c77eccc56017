/*
 * A settings form that shows the session's AppSettings in its controls and writes some edits
 * straight back to Session.Cfg. On Load, SetCfg fills the controls, then SdhInit is set so that
 * later changes to the phone format or phone initials rebuild a preview label through
 * SetFilterPhoneInitial. The reset button refills the controls from a new AppSettings, and
 * TranslateForm sets every caption from the current UiText.
 */
using Microsoft.Web.WebView2.DevToolsProtocolExtension;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sunny.UI;
using Sunny.UI.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WebUtility = System.Net.WebUtility;

namespace Obsalin
{
    public partial class FrmCyraVoSetting : UIEditForm
    {
        AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls, so the change events raised by SetCfg's
        /// first fill don't build the preview before both the format and the initials hold their
        /// loaded values.
        /// </summary>
        bool SdhInit = false;

        private IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        /// <summary>
        /// Tab pages get the form's back color so they blend with it; the form is added to
        /// App.TranslateForms and its captions are set at once.
        /// </summary>
        public FrmCyraVoSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// The chosen format goes into Session.Cfg even before Load finishes; only the preview
        /// rebuild waits for SdhInit.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Order matters: the flag is set after SetCfg, so the one explicit call below builds the
        /// preview that was skipped during the fill.
        /// </summary>
        private void FrmCyraVoSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;

            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Defaults fill the controls, and because SdhInit is already true, the change handlers
        /// that fire write their new values into Session.Cfg.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            AppSettings def = new AppSettings();
            SetCfg(def);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The stored password is encrypted and is decrypted only for display; null or empty
            // gives an empty box with no decryption.
            Password.Text = string.IsNullOrEmpty(cfg.Password) ? "" : cfg.Password.DecryptRSA(Module1.SERT("", 1216669558));
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when no item matches, which leaves the combo box with no
            // selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            // Numbers become text through interpolation; all six interval boxes are filled the
            // same way.
            IntervalListMin.Text = $"{cfg.IntervalListMin}";
            IntervalListMax.Text = $"{cfg.IntervalListMax}";
            IntervalNextPageMin.Text = $"{cfg.IntervalNextPageMin}";
            IntervalNextPageMax.Text = $"{cfg.IntervalNextPageMax}";
            IntervalDetailMin.Text = $"{cfg.IntervalDetailMin}";
            IntervalDetailMax.Text = $"{cfg.IntervalDetailMax}";
            FilterUrls.Text = $"{cfg.FilterUrls}";
        }

        /// <summary>
        /// Options serves as the window title, the first tab and a section label, and one Seconds
        /// string labels all three interval rows.
        /// </summary>
        public void TranslateForm()
        {
            var ui = BaseConfig<UiText>.Current;
            Text = ui.Options;
            TabOptions.Text = ui.Options;
            TabFilters.Text = ui.Filters;
            LblLogin.Text = ui.Login;
            LblUsername.Text = ui.Username;
            LblPassword.Text = ui.Password;
            LblOptions.Text = ui.Options;
            IsSaveOnlyHasPhone.Text = ui.IsSaveOnlyHasPhone;
            LblInterval.Text = ui.Interval;
            LblIntervalList.Text = ui.GetList;
            LblIntervalNextPage.Text = ui.NextPage;
            LblIntervalDetail.Text = ui.GetDetail;
            LblSecond1.Text = ui.Seconds;
            LblSecond2.Text = ui.Seconds;
            LblSecond3.Text = ui.Seconds;
            LblFilterUrls.Text = ui.FilterBlockedUrls;
            BtnReset.Text = ui.ResetDefault;
        }
        /// <summary>
        /// Removes a marker from the initials text, saves the result to Session.Cfg and shows a
        /// preview: a default text when either box is empty, otherwise each initial wrapped in a
        /// prefix from the format and a fixed suffix.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string tempInitial = Module1.SERT("µ¨¬¦ææ", 1387069598);
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("અ", 1418594978), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the chosen format text that lies between two
                    // delimiters.
                    string patternFormat = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("蒧", 2130936975), Module1.SERT("䑡", 1737770056));
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        var initi = FilterPhoneInitial.Text.Split(Module1.SERT("\uF06D", 1213657174), StringSplitOptions.None);
                        var list = new List<string>();
                        foreach (var item in initi)
                        {
                            list.Add(patternFormat + item + Module1.SERT("픥픥", 1369888093));
                        }
                        tempInitial = string.Join(Module1.SERT("塞怒", 1124923712), list);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message, and the default preview text is kept.
                App.Debug(Module1.SERT("ჺ\u10CCოჯჀჅო\u10CCმჹჁ\u10C6Ⴧ\u10CCრჇჀოჀ\u10C8Ⴥ႓ႉ", 642191529) + ex.Message, Module1.SERT("싀싷싷싪싷", 654754437));
            }
            // The label is always rewritten, with the localized PhoneInitial text after the
            // preview.
            FilterPhoneInitialInfo.Text = tempInitial + Module1.SERT("됓됝", 355841085) + BaseConfig<UiText>.Current.PhoneInitial;
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
