/*
 * Drives the settings dialog through queued dialog actions. Values confirmed with OK reach the
 * session settings and show again when the dialog reopens, and Reset and OK are checked for how
 * they treat typed values.
 */
using NUnit.Framework;
using Sunny.UI;

namespace Obsalin.Tests
{
    public class SettingTests : PluginTest
    {
        [Test]
        public void ChangesSurviveOkAndReopening()
        {
            AppPlugin plugin = NewPlugin("settings");
            OnDialog<FrmCyraVoSetting>(d =>
            {
                Get<UITextBox>(d, "IntervalDetailMax").Text = "9";
                Get<UITextBox>(d, "FilterUrls").Text = "*ads*";
                Get<UITextBox>(d, "Password").Text = "secret";
                Click(d, "btnOK");
            });
            Click(plugin.FrmPlugin, "BtnOtherOptions");
            string interval = null, filter = null, password = null;
            // This answer is queued only after the first dialog has closed. If it were queued
            // earlier, it would also run on the first dialog, because a tick runs every matching
            // action.
            OnDialog<FrmCyraVoSetting>(d =>
            {
                interval = Get<UITextBox>(d, "IntervalDetailMax").Text;
                filter = Get<UITextBox>(d, "FilterUrls").Text;
                password = Get<UITextBox>(d, "Password").Text;
                Click(d, "btnCancel");
            });
            Click(plugin.FrmPlugin, "BtnOtherOptions");

            Assert.That(plugin.FrmPlugin.Session.Cfg.IntervalDetailMax, Is.EqualTo(9));
            // The stored Password differs from the typed text, while the reopened dialog still
            // shows the typed text.
            Assert.That(plugin.FrmPlugin.Session.Cfg.Password, Is.Not.EqualTo("secret"));
            Assert.That(new[] { interval, filter, password }, Is.EqualTo(new[] { "9", "*ads*", "secret" }));
        }

        [Test]
        public void ResetShowsTheDefaultsAndOkRefusesAnIntervalThatIsNoNumber()
        {
            AppPlugin plugin = NewPlugin("reset");
            string reset = null;
            OnDialog<FrmCyraVoSetting>(d =>
            {
                Get<UITextBox>(d, "IntervalListMax").Text = "7";
                Click(d, "BtnReset");
                reset = Get<UITextBox>(d, "IntervalListMax").Text;
                Get<UITextBox>(d, "IntervalNextPageMax").Text = "many";
                Click(d, "btnOK");
            });
            Click(plugin.FrmPlugin, "BtnOtherOptions");

            Assert.That(reset, Is.EqualTo(new AppSettings().IntervalListMax.ToString()));
            Assert.That(plugin.FrmPlugin.Session.Cfg.IntervalListMax, Is.EqualTo(new AppSettings().IntervalListMax));
            // IntervalNextPageMax keeps the 0 that NewPlugin set, so the text "many" was not
            // taken.
            Assert.That(plugin.FrmPlugin.Session.Cfg.IntervalNextPageMax, Is.EqualTo(0));
        }
    }
}
