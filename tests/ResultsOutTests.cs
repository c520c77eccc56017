/*
 * Runs the plug-in against the site and checks its output in two ways. It reads the Excel export
 * back with ClosedXML, and it saves into a lead list, where repeat runs under new account ids turn
 * inserts into updates or ignores.
 */
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using NUnit.Framework;
using Sunny.UI;

namespace Obsalin.Tests
{
    public class ResultsOutTests : PluginTest
    {
        [Test]
        public void ExportHoldsOneRowPerLead()
        {
            StartSite(Item(1, 1), Item(1, 2));
            AppPlugin plugin = NewPlugin("export");
            plugin.Start();
            WaitForCompletion();
            string file = Path.Combine(Path.GetTempPath(), "obsalin-export.xlsx");

            Call(plugin.FrmPlugin, "ExportToExcel", file);

            using (var book = new XLWorkbook(file))
            {
                // Skip(1) passes over the header row, and each row is read as the name and then
                // the URL from its first two cells.
                var rows = book.Worksheet(1).RangeUsed().RowsUsed().Skip(1).Select(r => r.Cell(1).GetString() + " " + r.Cell(2).GetString());
                Assert.That(rows, Is.EqualTo(new[] { "Shop 1 http://127.0.0.1:18081/item/1", "Shop 2 http://127.0.0.1:18081/item/2" }));
            }
        }

        /// <summary>Runs the site into the list "Leads" and gives the session's counts.</summary>
        private int[] RunIntoList(string account, bool saveOnlyHasPhone)
        {
            AppPlugin plugin = NewPlugin(account);
            AppSession session = plugin.FrmPlugin.Session;
            session.Cfg.IntervalDetailMin = session.Cfg.IntervalDetailMax = 1;
            session.Cfg.IsSaveOnlyHasPhone = saveOnlyHasPhone;
            Get<UIComboBox>(plugin.FrmPlugin, "SaveToList").Text = "Leads";
            Click(plugin.FrmPlugin, "BtnAddList");
            plugin.Start();
            // Messages already holds the messages of earlier runs in this test, so the wait is for
            // one more than is recorded now.
            WaitForCompletion(Messages.Count + 1);
            Assert.That(Results(plugin).All(x => x.Progres == 2));
            return new[] { session.JmlInsert, session.JmlUpdate, session.JmlIgnored };
        }

        [Test]
        public void SaveToListInsertsThenUpdatesAndIgnoresLeadsWithoutPhoneWhenAsked()
        {
            StartSite(Item(1, 1), Item(1, 2));

            // Each run uses a new account id so it starts with no saved results. The first run
            // inserts both leads, the second finds them in the list and updates them, and the
            // third ignores them because Item gives no phone.
            Assert.That(RunIntoList("list-a", false), Is.EqualTo(new[] { 2, 0, 0 }));
            Assert.That(RunIntoList("list-b", false), Is.EqualTo(new[] { 0, 2, 0 }));
            Assert.That(RunIntoList("list-c", true), Is.EqualTo(new[] { 0, 0, 2 }));
            string list = LeadLists.GetLists().Single(x => x.Name == "Leads").Id;
            Assert.That(LeadLists.GetLeads(list).Select(x => x.Name), Is.EquivalentTo(new[] { "Shop 1", "Shop 2" }));
        }
    }
}
