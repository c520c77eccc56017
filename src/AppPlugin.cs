/*
 * Wraps one account's working form and its template view as a host plugin; the constructor builds
 * both, and Stop, ResetCount and Start forward to the working form.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin.Shared;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;
        public readonly FrmCyraVo FrmPlugin;
        public readonly FrmTemplate FrmTemplate;

        public AppPlugin(Account account, dynamic frmMenu)
        {
            Account = account;
            FrmPlugin = new FrmCyraVo(account, frmMenu);
            // Must come after FrmPlugin is assigned, because the template receives it.
            FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
        }

        public string Name()
        {
            // The code, then the SERT-decoded text, then the account id.
            return Account.Code + Module1.SERT("ٞ", 1585907311) + Account.Id;
        }

        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public void Stop()
        {
            FrmPlugin.Close();
        }

        public void ResetCount()
        {
            FrmPlugin.ResetCount();
        }

        /// <summary>
        /// There is no await, so the task completes synchronously once FrmPlugin.Start returns.
        /// </summary>
        public async Task Start()
        {
            FrmPlugin.Start();
        }
    }
}
