namespace Obsalin
{
    partial class FrmCyraVo
    {
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tabs;
        private System.Windows.Forms.TabPage TabProcess;
        private System.Windows.Forms.TabPage TabResult;
        private System.Windows.Forms.TabPage TabLogs;
        private System.Windows.Forms.Panel PanelInputs;
        private Sunny.UI.UILabel LblCategory;
        private Sunny.UI.UIComboBox Category;
        private Sunny.UI.UILabel LblLimitResults;
        private System.Windows.Forms.NumericUpDown LimitResults;
        private Sunny.UI.UILabel LblData;
        private Sunny.UI.UILabel LblSaveToList;
        private Sunny.UI.UIComboBox SaveToList;
        private Sunny.UI.UISymbolButton BtnAddList;
        private Sunny.UI.UISymbolButton BtnRefreshList;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsDebug;
        private Sunny.UI.UICheckBox IsLoadImages;
        private Sunny.UI.UISymbolButton BtnProses;
        private Sunny.UI.UISymbolButton BtnContinue;
        private Sunny.UI.UISymbolButton BtnOtherOptions;
        private Sunny.UI.UISymbolButton BtnActions;
        private Sunny.UI.UISymbolButton BtnExportToExcel;
        private System.Windows.Forms.ContextMenuStrip MnActions;
        private System.Windows.Forms.ToolStripMenuItem MnClearCache;
        private System.Windows.Forms.ToolStripMenuItem MnTest;
        private System.Windows.Forms.ProgressBar Progres;
        private Sunny.UI.UILabel Waiting;
        private System.Windows.Forms.Timer TimerWaiting;
        private System.Windows.Forms.Timer timerSaveSetting;
        private System.Windows.Forms.Timer timerSaveToDb;
        private AxBrowser Browser;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tabs = new Sunny.UI.UITabControl();
            TabProcess = new System.Windows.Forms.TabPage();
            TabResult = new System.Windows.Forms.TabPage();
            TabLogs = new System.Windows.Forms.TabPage();
            PanelInputs = new System.Windows.Forms.Panel();
            LblCategory = new Sunny.UI.UILabel();
            Category = new Sunny.UI.UIComboBox();
            LblLimitResults = new Sunny.UI.UILabel();
            LimitResults = new System.Windows.Forms.NumericUpDown();
            LblData = new Sunny.UI.UILabel();
            LblSaveToList = new Sunny.UI.UILabel();
            SaveToList = new Sunny.UI.UIComboBox();
            BtnAddList = new Sunny.UI.UISymbolButton();
            BtnRefreshList = new Sunny.UI.UISymbolButton();
            LblOptions = new Sunny.UI.UILabel();
            IsDebug = new Sunny.UI.UICheckBox();
            IsLoadImages = new Sunny.UI.UICheckBox();
            BtnProses = new Sunny.UI.UISymbolButton();
            BtnContinue = new Sunny.UI.UISymbolButton();
            BtnOtherOptions = new Sunny.UI.UISymbolButton();
            BtnActions = new Sunny.UI.UISymbolButton();
            BtnExportToExcel = new Sunny.UI.UISymbolButton();
            MnActions = new System.Windows.Forms.ContextMenuStrip(components);
            MnClearCache = new System.Windows.Forms.ToolStripMenuItem();
            MnTest = new System.Windows.Forms.ToolStripMenuItem();
            Progres = new System.Windows.Forms.ProgressBar();
            Waiting = new Sunny.UI.UILabel();
            TimerWaiting = new System.Windows.Forms.Timer(components);
            timerSaveSetting = new System.Windows.Forms.Timer(components);
            timerSaveToDb = new System.Windows.Forms.Timer(components);
            Browser = new AxBrowser();

            LblCategory.SetBounds(10, 10, 250, 20);
            Category.SetBounds(10, 32, 250, 24);
            Category.Items.AddRange(new object[] { Module1.SERT("躒躔躗", 1603636929), Module1.SERT("ᵝᵺᵯᵺᵧᵡᵠᴮᵙᵯᵩᵡᵠ", 365632782) });
            LblLimitResults.SetBounds(10, 62, 250, 20);
            LimitResults.SetBounds(10, 84, 120, 24);
            LimitResults.Minimum = 1;
            LimitResults.Maximum = 100000;
            LimitResults.Value = 10;
            LblData.SetBounds(10, 116, 250, 20);
            LblSaveToList.SetBounds(10, 138, 250, 20);
            SaveToList.SetBounds(10, 160, 170, 24);
            BtnAddList.SetBounds(186, 159, 34, 26);
            BtnAddList.Text = "+";
            BtnAddList.Click += BtnAddList_Click;
            BtnRefreshList.SetBounds(224, 159, 36, 26);
            BtnRefreshList.Text = "\u21BB";
            BtnRefreshList.Click += BtnRefreshList_Click;
            LblOptions.SetBounds(10, 194, 250, 20);
            IsDebug.SetBounds(10, 216, 250, 22);
            IsLoadImages.SetBounds(10, 240, 250, 22);
            BtnProses.SetBounds(10, 274, 250, 30);
            BtnProses.Click += BtnProses_Click;
            BtnContinue.SetBounds(10, 308, 250, 30);
            BtnContinue.Visible = false;
            BtnContinue.Click += BtnContinue_Click;
            BtnOtherOptions.SetBounds(10, 342, 250, 30);
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            BtnActions.SetBounds(10, 376, 250, 30);
            BtnActions.Click += BtnActions_Click;
            BtnExportToExcel.SetBounds(10, 410, 250, 30);
            BtnExportToExcel.Visible = false;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            MnActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { MnClearCache, MnTest });
            MnClearCache.Click += MnClearCache_Click;
            MnTest.Click += MnTest_Click;
            Progres.SetBounds(10, 450, 250, 20);
            Progres.Visible = false;
            Waiting.SetBounds(10, 476, 250, 20);
            Waiting.Visible = false;
            TimerWaiting.Interval = 1000;
            TimerWaiting.Tick += TimerWaiting_Tick;
            timerSaveSetting.Interval = 5000;
            timerSaveSetting.Tick += timerSaveSetting_Tick;
            timerSaveToDb.Interval = 1000;
            timerSaveToDb.Tick += timerSaveToDb_Tick;

            PanelInputs.Dock = System.Windows.Forms.DockStyle.Left;
            PanelInputs.Width = 275;
            PanelInputs.Controls.AddRange(new System.Windows.Forms.Control[] { LblCategory, Category, LblLimitResults, LimitResults, LblData, LblSaveToList, SaveToList, BtnAddList, BtnRefreshList, LblOptions, IsDebug, IsLoadImages, BtnProses, BtnContinue, BtnOtherOptions, BtnActions, BtnExportToExcel, Progres, Waiting });
            Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            TabProcess.Controls.Add(Browser);
            TabProcess.Controls.Add(PanelInputs);
            Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            Tabs.TabPages.AddRange(new System.Windows.Forms.TabPage[] { TabProcess, TabResult, TabLogs });

            ClientSize = new System.Drawing.Size(1000, 600);
            Controls.Add(Tabs);
            Name = "FrmCyraVo";
        }
    }
}
