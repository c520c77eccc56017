/*
 * Runs the plug-in end to end against site pages and checks the result limit, duplicate items,
 * stopping mid-run and URL filtering.
 */
using System.Linq;
using NUnit.Framework;
using Sunny.UI;

namespace Obsalin.Tests
{
    public class RunTests : PluginTest
    {
        [Test]
        public void RunSavesOneLeadPerListedItemUpToTheLimitAcrossTwoPages()
        {
            StartSite(Item(1, 1), Item(1, 2), Item(1, 3), Item(2, 4), Item(2, 5));
            var menu = new FrmMenu();
            AppPlugin plugin = NewPlugin("run", menu);
            // With a limit of 4, Shop 1 to 3 come from page 1 and Shop 4 from page 2, so Shop 5 is
            // never saved.
            Get<System.Windows.Forms.NumericUpDown>(plugin.FrmPlugin, "LimitResults").Value = 4;

            plugin.Start();
            WaitForCompletion();

            Assert.That(Results(plugin).Select(x => x.Name), Is.EqualTo(new[] { "Shop 1", "Shop 2", "Shop 3", "Shop 4" }));
            Assert.That(Results(plugin)[3].Url, Is.EqualTo("http://127.0.0.1:18081/item/4"));
            Assert.That(menu.Counts.Last(), Is.EqualTo("4"));
            Assert.That(Messages.Single(), Does.StartWith("CyraVo"));
            Assert.That(Get<AxLog>(plugin.FrmPlugin, "Log").Datas.Count(x => x.Message.Contains("Shop")), Is.EqualTo(4));
            Assert.That(Get<UISymbolButton>(plugin.FrmPlugin, "BtnProses").Text, Is.EqualTo(UiText.Current.Start));
        }

        [Test]
        public void ItemListedTwiceIsSavedOnce()
        {
            // Item 1 appears on both page 1 and page 2, yet only its first listing yields a lead.
            StartSite(Item(1, 1), Item(1, 2), Item(2, 1));
            AppPlugin plugin = NewPlugin("twice");

            plugin.Start();
            WaitForCompletion();

            Assert.That(Results(plugin).Select(x => x.Name), Is.EqualTo(new[] { "Shop 1", "Shop 2" }));
        }

        [Test]
        public void StopLeavesTheInputsEnabledAndTheTargetsLeft()
        {
            StartSite(Item(1, 1), Item(1, 2), Item(1, 3));
            AppPlugin plugin = NewPlugin("stop");
            // A detail interval of 1 leaves time to click BtnProses after the first lead.
            plugin.FrmPlugin.Session.Cfg.IntervalDetailMin = plugin.FrmPlugin.Session.Cfg.IntervalDetailMax = 1;

            plugin.Start();
            WaitFor(() => Results(plugin).Count == 1);
            Click(plugin.FrmPlugin, "BtnProses");
            // The condition is never true, so this pumps messages for the full 2 seconds to let
            // the stop take effect.
            WaitFor(() => false, 2);

            Assert.That(Results(plugin).Count, Is.EqualTo(1));
            Assert.That(plugin.FrmPlugin.Session.Targets.Select(x => x.Name), Is.EqualTo(new[] { "Shop 2", "Shop 3" }));
            Assert.That(Get<UIComboBox>(plugin.FrmPlugin, "Category").Enabled, Is.True);
            // No completion message appears when a run is stopped.
            Assert.That(Messages, Is.Empty);
        }

        [Test]
        public void FilterUrlsOfTheSettingsBlockTheSite()
        {
            StartSite(Item(1, 1));
            AppPlugin plugin = NewPlugin("filter");
            // The list of entries separated by | includes the site's host and port, so the run
            // completes with no leads.
            plugin.FrmPlugin.Session.Cfg.FilterUrls = "example.org|127.0.0.1:18081";

            plugin.Start();
            WaitForCompletion();

            Assert.That(Results(plugin), Is.Empty);
        }
    }
}
