/*
 * Checks that a plug-in for account id 42 takes its name from the account code and the id, and
 * that its host form holds the working form.
 */
using NUnit.Framework;

namespace Obsalin.Tests
{
    public class AppPluginTests : PluginTest
    {
        [Test]
        public void NameJoinsTheAccountAndPluginFormHoldsTheWorkingForm()
        {
            AppPlugin plugin = NewPlugin("42");

            StringAssert.StartsWith("CyraVo", plugin.Name());
            StringAssert.EndsWith("42", plugin.Name());
            Assert.That(plugin.PluginForm().Controls, Does.Contain(plugin.FrmPlugin));
        }
    }
}
