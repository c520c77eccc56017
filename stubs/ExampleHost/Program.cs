// Example host: stands in for the host program. It starts the stand-in site on the port of the
// SiteUrl setting, creates an account, a menu and the plug-in, and shows the plug-in's form;
// with "start" as an argument it also calls Start().
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Obsalin.StandIn;

namespace Obsalin.ExampleHost
{
    /// <summary>The host's menu, told how many leads each account has.</summary>
    public class FrmMenu
    {
        public void Signin(Account account, string count) => Console.WriteLine("Signin {0} {1}: {2}", account.Code, account.Id, count);
    }

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var root = new Uri(ConfigurationManager.AppSettings["SiteUrl"]);
            using (new StandInSite(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site.tsv"), root.Port))
            {
                Application.EnableVisualStyles();
                var plugin = new AppPlugin(new Account { Code = "CyraVo", Id = "1" }, new FrmMenu());
                Form form = plugin.PluginForm();
                if (Array.IndexOf(args, "start") >= 0)
                    form.Shown += (s, e) => plugin.Start();
                Application.Run(form);
            }
        }
    }
}
