/*
 * Lets the user edit the session's scraping settings: login, per-stage wait ranges, phone-number
 * filters and blocked URLs. Load copies `Session.Cfg` into the controls through `SetCfg`, and only
 * then sets `SdhInit`, so the change handlers stay quiet while the fields fill. After that, the
 * phone-format, phone-initials and checkbox handlers write to `Session.Cfg` at once. The OK
 * handler copies the remaining fields, parsing the interval boxes as integers.
 * `SetFilterPhoneInitial` rebuilds a preview label from the chosen format and the entered initials
 * whenever either one changes.
 */
namespace Obsalin {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class FrmCyraVoSetting : Sunny.UI.UIEditForm {

        /// <summary>
        /// Shared session whose `Cfg` the form edits in place; there is no separate copy to cancel
        /// back to.
        /// </summary>
        private AppSession Session { get; }

        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        /// <summary>
        /// Controls exist only after `InitializeComponent`, so it must run before any of them is
        /// touched; the form then joins `App.TranslateForms` and applies the current UI text once.
        /// </summary>
        public FrmCyraVoSetting(AppSession session) {

            InitializeComponent();

            this.Session = session;

            this.TabOptions.BackColor = this.BackColor;
            this.TabFilters.BackColor = this.BackColor;
            App.TranslateForms.Add(this);
            this.TranslateForm();
        }

        /// <summary>
        /// The format is stored right away. The preview is rebuilt only after Load, because
        /// `SetCfg` changes `SelectedIndex` and raises this handler early.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e) {

            this.Session.Cfg.PhoneFormat = this.PhoneFormat.Text;

            if (SdhInit) this.SetFilterPhoneInitial();
        }

        /// <summary>
        /// Stays false while `SetCfg` fills the controls during Load, so the change handlers skip
        /// `SetFilterPhoneInitial` until every field holds its loaded value.
        /// </summary>
        private bool SdhInit = false;

        /// <summary>
        /// Order matters: fill the controls, raise the flag, then build the preview once with
        /// complete values.
        /// </summary>
        private void FrmCyraVoSetting_Load(object sender, EventArgs e) {

            this.SetCfg(this.Session.Cfg);

            this.SdhInit = true;

            this.SetFilterPhoneInitial();


        }

        /// <summary>
        /// Refills the controls from a fresh `AppSettings`. After Load, the format, initials and
        /// checkbox handlers write their new values to `Session.Cfg` as they change; the other
        /// fields change only when OK is pressed.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e) {
            this.SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e) { 
                this.Session.Cfg.IsSaveOnlyHasPhone = this.IsSaveOnlyHasPhone.Checked;
        }


        /// <summary>
        /// `step` records how far the save got, so the debug message tells whether the failure came
        /// while copying the phone fields, normalising the text, or parsing and assigning.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {

            int step = 0;

            try {

                step = 1;

                this.Session.Cfg.PhoneFormat = this.PhoneFormat.Text;
                this.Session.Cfg.FilterPhoneInitial = this.FilterPhoneInitial.Text;
                

                step = 2;

                // Each interval box whose text equals a given string is replaced by a fixed string
                // before parsing; the other boxes are left as typed.
                if (this.IntervalListMin.Text == Module1.SERT("世", 1951419942)) this.IntervalListMin.Text = Module1.SERT("\uEB67", 1199369046);
                if (this.IntervalListMax.Text == Module1.SERT("㉤", 774976084)) this.IntervalListMax.Text = Module1.SERT("\u237A", 1862935375);

                if (this.IntervalNextPageMin.Text == Module1.SERT("㔮", 94254366)) this.IntervalNextPageMin.Text = Module1.SERT("徟", 198074286);
                if (this.IntervalNextPageMax.Text == Module1.SERT("팠", 1633604368)) this.IntervalNextPageMax.Text = Module1.SERT("\u08D2", 1767508199);

                if (this.IntervalDetailMin.Text == Module1.SERT("빩", 82886233)) this.IntervalDetailMin.Text = Module1.SERT("쮽", 1363659660);
                if (this.IntervalDetailMax.Text == Module1.SERT("鰺", 694393866)) this.IntervalDetailMax.Text = Module1.SERT("ᧃ", 77273590);

                // Drops one trailing character from the URL filter when it matches the given
                // string; only a single trailing occurrence is removed.
                if (StringHelper.Right(this.FilterUrls.Text, 1) == Module1.SERT("켁", 1094504317)) this.FilterUrls.Text = this.FilterUrls.Text.Left(this.FilterUrls.Text.Length - 1);




                step = 3;

                this.Session.Cfg.Username = this.Username.Text;
                // The password is saved through `EncryptRSA`; `SetCfg` reverses it with
                // `DecryptRSA` when the form loads.
                this.Session.Cfg.Password = this.Password.Text.EncryptRSA("");
                this.Session.Cfg.IsSaveOnlyHasPhone = this.IsSaveOnlyHasPhone.Checked;
                // `Convert.ToInt32` throws on text such as "abc" or on values outside the `int`
                // range. Fields assigned before the failing one keep their new values, later ones
                // stay unchanged, and `LastUpdate` is not set.
                this.Session.Cfg.IntervalListMin = Convert.ToInt32(this.IntervalListMin.Text);
                this.Session.Cfg.IntervalListMax = Convert.ToInt32(this.IntervalListMax.Text);
                this.Session.Cfg.IntervalNextPageMin = Convert.ToInt32(this.IntervalNextPageMin.Text);
                this.Session.Cfg.IntervalNextPageMax = Convert.ToInt32(this.IntervalNextPageMax.Text);
                this.Session.Cfg.IntervalDetailMin = Convert.ToInt32(this.IntervalDetailMin.Text);
                this.Session.Cfg.IntervalDetailMax = Convert.ToInt32(this.IntervalDetailMax.Text);
                this.Session.Cfg.FilterUrls = this.FilterUrls.Text;

                // Reached only when every assignment above succeeded.
                this.Session.LastUpdate = DateTime.Now;

            } catch (Exception ex) { App.Debug(string.Format("Ex: {0} - {1}", step, ex.Message), Module1.SERT("\uEDA7\uED80\uED88\uED81", 632286702)); }

        }


        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e) {
            if (SdhInit) SetFilterPhoneInitial();
        }


        /// <summary>
        /// Fills the controls from any settings object, whether the live config or fresh defaults.
        /// The password box is cleared first, so an empty stored password leaves it blank instead
        /// of showing the previous text.
        /// </summary>
        public void SetCfg(AppSettings cfg) {

            this.Username.Text = cfg.Username;
            this.Password.Text = "";
            this.FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // `FindStringExact` returns -1 when the stored format is not in the list, which leaves
            // the combo box with no selection.
            this.PhoneFormat.SelectedIndex = this.PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
                this.Password.Text = cfg.Password.DecryptRSA("");

            this.IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            this.IntervalListMin.Text = "" + cfg.IntervalListMin;
            this.IntervalListMax.Text = "" + cfg.IntervalListMax;
            this.IntervalNextPageMin.Text = "" + cfg.IntervalNextPageMin;
            this.IntervalNextPageMax.Text = "" + cfg.IntervalNextPageMax;
            this.IntervalDetailMin.Text = "" + cfg.IntervalDetailMin;
            this.IntervalDetailMax.Text = "" + cfg.IntervalDetailMax;
            this.FilterUrls.Text = cfg.FilterUrls;


        }


        /// <summary>
        /// Sets labels, tab captions and buttons from the current `UiText`. The phone-initial label
        /// is left out here because `SetFilterPhoneInitial` writes it.
        /// </summary>
        public void TranslateForm() {

            var translation = Sunny.UI.BaseConfig<UiText>.Current;

            this.Text = translation.Options;
            this.TabOptions.Text = translation.Options;
            this.TabFilters.Text = translation.Filters;
            this.LblLogin.Text = translation.Login;
            this.LblUsername.Text = translation.Username;
            this.LblPassword.Text = translation.Password;
            this.LblOptions.Text = translation.Options;
            this.IsSaveOnlyHasPhone.Text = translation.IsSaveOnlyHasPhone; 
            this.LblInterval.Text = translation.Interval;
            this.LblIntervalList.Text = translation.GetList;
            this.LblIntervalNextPage.Text = translation.NextPage;
            this.LblIntervalDetail.Text = translation.GetDetail;
            this.LblSecond1.Text = translation.Seconds;
            this.LblSecond2.Text = translation.Seconds;
            this.LblSecond3.Text = translation.Seconds;
            this.LblFilterUrls.Text = translation.FilterBlockedUrls;
            this.BtnReset.Text = translation.ResetDefault;
        }


        /// <summary>
        /// Cleans the initials text, saves it to the config, and builds a preview. The prefix is
        /// the part of the format between two markers; the initials are split on a separator, and
        /// each piece becomes prefix + piece + a fixed suffix. For example, two pieces give two
        /// entries joined by a separator.
        /// </summary>
        public void SetFilterPhoneInitial() { 
    
            string text = "";

            try {

                // Setting `Text` here can raise the text-changed handler again; the nested pass
                // has nothing left to remove, so the values settle.
                FilterPhoneInitial.Text = this.FilterPhoneInitial.Text.Replace(Module1.SERT("岢", 185752709), "");
                Session.Cfg.FilterPhoneInitial = this.FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(this.PhoneFormat.Text) && !string.IsNullOrEmpty(this.FilterPhoneInitial.Text)) {

                    string prefix = this.PhoneFormat.Text.GetBetween(Module1.SERT("朳", 1044539163), Module1.SERT("ﵟ", 2017066358));

                    if (string.IsNullOrEmpty(this.FilterPhoneInitial.Text) == false) { 
                        string[] initials = this.FilterPhoneInitial.Text.Split(new string[]{ Module1.SERT("\uF339", 506524418) }, StringSplitOptions.None);
                        List<string> strings = new List<string>();
                        foreach (string initial in initials) strings.Add(prefix + initial + Module1.SERT("ɰɰ", 784335368));
                        text = string.Join(Module1.SERT("码砍", 1034254381), strings);
                    }
                }
                
            } catch (Exception ex) { App.Debug("Ex: " + ex.Message, Module1.SERT("蓚蓭蓭蓰蓭", 432243871)); }

            // Runs even after an exception or with empty inputs; `text` is then "", so the label
            // shows only the separator and the translated phone-initial text.
            this.FilterPhoneInitialInfo.Text = text + Module1.SERT("辶難", 827980360) + Sunny.UI.BaseConfig<UiText>.Current.PhoneInitial;  
        }

        /// <summary>
        /// Frees the designer `components` container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {

            if (disposing) 
               this.components?.Dispose();

            base.Dispose(disposing);
        }

    }
}
