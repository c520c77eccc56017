// Stand-in for the WebView2 browser (Microsoft.Web.WebView2) and its DevTools DOM layer
// (WebView2.DevTools.Dom). No renderer: a page is fetched over HTTP, parsed into a DOM by
// AngleSharp, and the page functions the plug-in passes run in Jint. Not the real libraries.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Jint;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }

    public class CoreWebView2
    {
        private readonly List<Regex> blocked = new List<Regex>();
        private HttpClient http;
        private CookieContainer cookies;

        public CoreWebView2() => ClearBrowsingData();

        public IDocument Document { get; private set; }
        public Uri Source { get; private set; }
        public string DocumentTitle => Document?.Title ?? "";

        /// <summary>Raised on the caller's context when a navigation has ended.</summary>
        public event EventHandler NavigationCompleted;

        /// <summary>Blocks every request whose address fits the pattern (* stands for any text).</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context) =>
            blocked.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase));

        public async void Navigate(string uri) => await NavigateAsync(uri);

        public async Task NavigateAsync(string uri)
        {
            Source = new Uri(uri);
            string html = "";
            if (!blocked.Any(b => b.IsMatch(uri)))
            {
                try { html = await http.GetStringAsync(uri); }
                catch (HttpRequestException ex) { html = "<html><body>" + WebUtility.HtmlEncode(ex.Message) + "</body></html>"; }
            }
            Document = await BrowsingContext.New(Configuration.Default).OpenAsync(r => r.Content(html).Address(uri));
            NavigationCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Forgets the cookies and every cached response.</summary>
        public void ClearBrowsingData()
        {
            http?.Dispose();
            cookies = new CookieContainer();
            http = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>Shows the address and the text of the page in place of a rendering.</summary>
    public class WebView2 : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public WebView2()
        {
            Controls.Add(view);
            CoreWebView2.NavigationCompleted += (s, e) =>
                view.Text = CoreWebView2.Source + Environment.NewLine + Environment.NewLine + CoreWebView2.Document.Body?.TextContent.Trim();
        }

        public CoreWebView2 CoreWebView2 { get; } = new CoreWebView2();
        public Uri Source => CoreWebView2.Source;
    }
}

namespace WebView2.DevTools.Dom
{
    /// <summary>Queries the page that a CoreWebView2 shows.</summary>
    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;

        public WebView2DevToolsContext(CoreWebView2 core) => this.core = core;

        /// <summary>The first element that fits the selector, or null; an invalid selector throws.</summary>
        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            IElement element = core.Document?.QuerySelector(selector);
            return Task.FromResult(element == null ? null : new HtmlElement(element));
        }

        public Task<HtmlElement[]> QuerySelectorAllAsync(string selector) =>
            Task.FromResult(core.Document == null ? new HtmlElement[0] : core.Document.QuerySelectorAll(selector).Select(e => new HtmlElement(e)).ToArray());

        /// <summary>Looks for the element again every 100 ms until it is found or the time is up.</summary>
        public async Task<HtmlElement> WaitForSelectorAsync(string selector, int timeout)
        {
            var end = DateTime.Now.AddMilliseconds(timeout);
            HtmlElement element;
            while ((element = await QuerySelectorAsync(selector)) == null && DateTime.Now < end)
                await Task.Delay(100);
            return element;
        }
    }

    public class HtmlElement
    {
        private readonly IElement element;

        public HtmlElement(IElement element) => this.element = element;

        public Task<string> GetAttributeAsync(string name) => Task.FromResult(element.GetAttribute(name));

        /// <summary>Calls the page function with the arguments, elements passed as page nodes.</summary>
        public Task<T> EvaluateFunctionAsync<T>(string function, params object[] args)
        {
            var engine = new Engine(o => o.SetTypeResolver(new Jint.Runtime.Interop.TypeResolver { MemberNameComparer = StringComparer.OrdinalIgnoreCase }));
            object[] values = args.Select(a => a is HtmlElement e ? new PageNode(e.element) : a).ToArray();
            object result = engine.Invoke(engine.Evaluate("(" + function + ")"), values).ToObject();
            return Task.FromResult(result == null ? default : (T)Convert.ChangeType(result, typeof(T)));
        }
    }

    /// <summary>What a page function sees of an element.</summary>
    public class PageNode
    {
        private readonly IElement element;

        public PageNode(IElement element) => this.element = element;

        public string InnerText => Regex.Replace(element.TextContent, "\\s+", " ").Trim();
        public string Href => (element as IHtmlAnchorElement)?.Href ?? element.GetAttribute("href");
    }
}
