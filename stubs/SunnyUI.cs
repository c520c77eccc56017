// Stand-in for the SunnyUI library (Sunny.UI): the members the plug-in's forms call, as plain
// Windows Forms controls beneath. Not the real library.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowSuccessDialog(string message, bool showMask)
        {
            using (var dialog = new UIMessageForm(message))
                dialog.ShowDialog(this);
        }
    }

    /// <summary>The modal message that ShowSuccessDialog shows.</summary>
    public class UIMessageForm : Form
    {
        public UIMessageForm(string message)
        {
            Text = "Success";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 120);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>A dialog with OK and Cancel buttons at its foot.</summary>
    public class UIEditForm : UIForm
    {
        protected UISymbolButton btnOK = new UISymbolButton { Text = "OK", DialogResult = DialogResult.OK };
        protected UISymbolButton btnCancel = new UISymbolButton { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            var foot = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            foot.Controls.Add(btnCancel);
            foot.Controls.Add(btnOK);
            Controls.Add(foot);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
    public class UISymbolButton : Button { }

    /// <summary>One shared instance of a settings or text class.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class StringEx
    {
        /// <summary>The part after the last separator, or the whole text when there is none.</summary>
        public static string SplitLast(string text, string separator, bool ignoreCase)
        {
            int index = text.LastIndexOf(separator, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(index + separator.Length);
        }
    }
}
