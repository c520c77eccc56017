// Stand-in for the listing site that the plug-in reads: a small site on 127.0.0.1 made from a data
// file of tab-separated lines (page, id, name, phone, address). Listing pages at /?page=N with a
// next-page link while a later page exists, detail pages at /item/ID. Not the real site.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Obsalin.StandIn
{
    public class StandInSite : IDisposable
    {
        private readonly string[][] rows;
        private readonly HttpListener listener = new HttpListener();

        public StandInSite(string dataFile, int port)
        {
            rows = File.ReadAllLines(dataFile).Where(l => l.Trim() != "").Select(l => l.Split('\t')).ToArray();
            Root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            Task.Run(Serve);
        }

        public string Root { get; }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(Page(context.Request.Url));
                context.Response.StatusCode = body.Length == 0 ? 404 : 200;
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Page(Uri url)
        {
            if (url.AbsolutePath.StartsWith("/item/"))
            {
                string[] row = rows.FirstOrDefault(r => r[1] == url.AbsolutePath.Substring(6));
                return row == null ? "" : Html(row[2], "<h1 class=\"name\">" + row[2] + "</h1><div class=\"phone\">" + row[3] + "</div><div class=\"address\">" + row[4] + "</div>");
            }
            string page = (url.Query.StartsWith("?page=") ? url.Query.Substring(6) : "1");
            var items = rows.Where(r => r[0] == page).Select(r => "<li class=\"item\"><a href=\"/item/" + r[1] + "\">" + r[2] + "</a></li>");
            string next = rows.Any(r => r[0] == (int.Parse(page) + 1).ToString()) ? "<a class=\"next\" href=\"/?page=" + (int.Parse(page) + 1) + "\">Next</a>" : "";
            return Html("Listing page " + page, "<ul>" + string.Concat(items) + "</ul>" + next);
        }

        private static string Html(string title, string body) =>
            "<html><head><title>" + WebUtility.HtmlEncode(title) + "</title></head><body>" + body + "</body></html>";

        public void Dispose() => listener.Close();
    }
}
