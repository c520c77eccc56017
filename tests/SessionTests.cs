/*
 * Checks that a run's state outlives its plug-in. A stopped run reopens under the same account id
 * with its results and finishes through BtnContinue, and a reopened session reads the counts that
 * ResetCount zeroed.
 */
using NUnit.Framework;
using Sunny.UI;

namespace Obsalin.Tests
{
    public class SessionTests : PluginTest
    {
        [Test]
        public void StoppedRunReopensWithItsResultsAndContinueFinishesIt()
        {
            StartSite(Item(1, 1), Item(1, 2), Item(2, 3));
            AppPlugin first = NewPlugin("resume");
            first.FrmPlugin.Session.Cfg.IntervalDetailMin = first.FrmPlugin.Session.Cfg.IntervalDetailMax = 1;
            first.Start();
            WaitFor(() => Results(first).Count == 1);
            Click(first.FrmPlugin, "BtnProses");
            // Stopping both the run and the plug-in leaves one result, which the second plug-in
            // for the same id loads.
            first.Stop();

            AppPlugin second = NewPlugin("resume");
            Assert.That(Results(second).Count, Is.EqualTo(1));
            Assert.That(Get<UISymbolButton>(second.FrmPlugin, "BtnContinue").Visible, Is.True);
            Click(second.FrmPlugin, "BtnContinue");
            WaitForCompletion();

            Assert.That(Results(second).ConvertAll(x => x.Name), Is.EqualTo(new[] { "Shop 1", "Shop 2", "Shop 3" }));
        }

        [Test]
        public void ResetCountZeroesTheCounts()
        {
            AppPlugin plugin = NewPlugin("count");
            plugin.FrmPlugin.Session.JmlInsert = plugin.FrmPlugin.Session.JmlUpdate = plugin.FrmPlugin.Session.JmlIgnored = 3;

            plugin.ResetCount();

            // A new plug-in for the same id reads the counts back, so this checks what ResetCount
            // kept and not only the open session.
            AppSession reopened = NewPlugin("count").FrmPlugin.Session;
            Assert.That(new[] { reopened.JmlInsert, reopened.JmlUpdate, reopened.JmlIgnored }, Is.EqualTo(new[] { 0, 0, 0 }));
        }
    }
}
