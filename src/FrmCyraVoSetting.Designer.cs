namespace Obsalin
{
    partial class FrmCyraVoSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new Sunny.UI.UITabControl();
            TabOptions = new System.Windows.Forms.TabPage();
            TabFilters = new System.Windows.Forms.TabPage();
            LblLogin = new Sunny.UI.UILabel();
            LblUsername = new Sunny.UI.UILabel();
            Username = new Sunny.UI.UITextBox();
            LblPassword = new Sunny.UI.UILabel();
            Password = new Sunny.UI.UITextBox();
            LblOptions = new Sunny.UI.UILabel();
            IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox();
            LblPhoneFormat = new Sunny.UI.UILabel();
            PhoneFormat = new Sunny.UI.UIComboBox();
            LblFilterPhoneInitial = new Sunny.UI.UILabel();
            FilterPhoneInitial = new Sunny.UI.UITextBox();
            FilterPhoneInitialInfo = new Sunny.UI.UILabel();
            LblInterval = new Sunny.UI.UILabel();
            LblIntervalList = new Sunny.UI.UILabel();
            IntervalListMin = new Sunny.UI.UITextBox();
            uiLabel11 = new Sunny.UI.UILabel();
            IntervalListMax = new Sunny.UI.UITextBox();
            LblSecond1 = new Sunny.UI.UILabel();
            LblIntervalNextPage = new Sunny.UI.UILabel();
            IntervalNextPageMin = new Sunny.UI.UITextBox();
            uiLabel7 = new Sunny.UI.UILabel();
            IntervalNextPageMax = new Sunny.UI.UITextBox();
            LblSecond2 = new Sunny.UI.UILabel();
            LblIntervalDetail = new Sunny.UI.UILabel();
            IntervalDetailMin = new Sunny.UI.UITextBox();
            uiLabel1 = new Sunny.UI.UILabel();
            IntervalDetailMax = new Sunny.UI.UITextBox();
            LblSecond3 = new Sunny.UI.UILabel();
            BtnReset = new Sunny.UI.UISymbolButton();
            LblFilterUrls = new Sunny.UI.UILabel();
            FilterUrls = new Sunny.UI.UITextBox();

            LblLogin.SetBounds(10, 10, 400, 20);
            LblUsername.SetBounds(20, 36, 120, 20);
            Username.SetBounds(150, 34, 260, 24);
            LblPassword.SetBounds(20, 64, 120, 20);
            Password.SetBounds(150, 62, 260, 24);
            Password.UseSystemPasswordChar = true;
            LblOptions.SetBounds(10, 98, 400, 20);
            IsSaveOnlyHasPhone.SetBounds(20, 122, 390, 22);
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            LblPhoneFormat.SetBounds(20, 152, 120, 20);
            LblPhoneFormat.Text = "Phone format";
            PhoneFormat.SetBounds(150, 150, 260, 24);
            PhoneFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            PhoneFormat.Items.AddRange(new object[] { Module1.SERT("d318c0042beedb3d225950d5d4ace6e0", 2120869619), Module1.SERT("้ːๅ้ท้", 1493024713) });
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            LblFilterPhoneInitial.SetBounds(20, 182, 120, 20);
            LblFilterPhoneInitial.Text = "Phone initials";
            FilterPhoneInitial.SetBounds(150, 180, 260, 24);
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            FilterPhoneInitialInfo.SetBounds(150, 206, 260, 20);
            LblInterval.SetBounds(10, 236, 400, 20);
            LblIntervalList.SetBounds(20, 262, 120, 20);
            IntervalListMin.SetBounds(150, 260, 60, 24);
            uiLabel11.SetBounds(214, 262, 16, 20);
            uiLabel11.Text = "-";
            IntervalListMax.SetBounds(232, 260, 60, 24);
            LblSecond1.SetBounds(298, 262, 110, 20);
            LblIntervalNextPage.SetBounds(20, 292, 120, 20);
            IntervalNextPageMin.SetBounds(150, 290, 60, 24);
            uiLabel7.SetBounds(214, 292, 16, 20);
            uiLabel7.Text = "-";
            IntervalNextPageMax.SetBounds(232, 290, 60, 24);
            LblSecond2.SetBounds(298, 292, 110, 20);
            LblIntervalDetail.SetBounds(20, 322, 120, 20);
            IntervalDetailMin.SetBounds(150, 320, 60, 24);
            uiLabel1.SetBounds(214, 322, 16, 20);
            uiLabel1.Text = "-";
            IntervalDetailMax.SetBounds(232, 320, 60, 24);
            LblSecond3.SetBounds(298, 322, 110, 20);
            BtnReset.SetBounds(150, 356, 180, 30);
            BtnReset.Click += BtnReset_Click;
            TabOptions.Controls.AddRange(new System.Windows.Forms.Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo, LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1, LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3, BtnReset });

            LblFilterUrls.SetBounds(10, 10, 400, 20);
            FilterUrls.SetBounds(10, 34, 400, 350);
            FilterUrls.Multiline = true;
            FilterUrls.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            TabFilters.Controls.AddRange(new System.Windows.Forms.Control[] { LblFilterUrls, FilterUrls });

            Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            Tab1.TabPages.AddRange(new System.Windows.Forms.TabPage[] { TabOptions, TabFilters });
            btnOK.Click += btnOK_Click;
            ClientSize = new System.Drawing.Size(440, 480);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Controls.Add(Tab1);
            Tab1.BringToFront();
            Load += FrmCyraVoSetting_Load;
        }
    }
}
