/*
 * Walks the collected targets one at a time and turns each detail page into a Lead. It navigates
 * the shared Browser to the page and reads fields through the Driver element lookups. It cleans
 * the address and phone text and drops duplicates. It then moves the lead from Session.Targets
 * into Result, saving the session after each one. The loop stops at any point where
 * Session.IsProcessing is false. Once every target is done it stops the scrape, waits for pending
 * list saves and shows a completion dialog.
 */
using Mapster;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmCyraVo : FrmWithCallBack
    {
        /// <summary>
        /// Runs as a fire-and-forget async void, so any failure has to be caught inside. Every
        /// exception lands in the catch block, which reports the last step reached.
        /// </summary>
        private async void ExtractData()
        {
            // Holds the last stage reached for the error message. The numbers are labels, not a
            // sequence.
            int step = 0;
            // Stays set for the whole detail pass and is cleared only after the loop finishes
            // without a stop.
            Session.LastProcess = Module1.SERT("ᓜᓾᓯᓟᓾᓯᓺᓲᓷ", 1353389211);
            string URL = "";
            try
            {
                ProgressState progress = new ProgressState();
                progress.Owner = this;
                step = 1;
                int number = 0;
                // The total is fixed at the target count at the start, even though targets are
                // removed as they are handled.
                progress.Total = Session.Targets.Count;
                Invoke(new Action(progress.ShowTotal));
                step = 2;
                // Iterates a snapshot because Session.Targets is changed by RemoveAll inside the
                // loop. Enumerating the live List would throw InvalidOperationException after the
                // first removal.
                List<LeadTarget> targets = Session.Targets.ToList();
                foreach (LeadTarget target in targets)
                {
                    LeadContext context = new LeadContext();
                    // Returning here, or at any later IsProcessing check, skips StopScrape, the
                    // final save and the completion dialog. The stopping code is expected to have
                    // done that already.
                    if (!Session.IsProcessing)
                        return;
                    step = 3;
                    // Mapster creates a new Lead from the target's matching properties, so Name
                    // and Url start out as collected from the listing.
                    context.Dt = target.Adapt<Lead>();
                    Lead dt = context.Dt;
                    ++number;
                    URL = dt.Url;
                    AddLog(string.Format("{0}. {1}/{2}. {3}", BaseConfig<UiText>.Current.GetDetail, number, progress.Total, dt.Name), Module1.SERT("布帤帬帥", 166026826), true);
                    // Waits up to 30000 ms for navigation and then 500 ms more before reading the
                    // page.
                    await Browser.NavigateAndWaitAsync(dt.Url, 30000);
                    await Task.Delay(500);
                    // Checked again because a stop may arrive while the page loads.
                    if (!Session.IsProcessing)
                        return;
                    step = 4;
                    HtmlElement notFoundElement = await Driver.FindElementSafe("", false);
                    // When this element is present the page counts as having no data. The target
                    // is dropped without a result, but the pause at the end of the loop still
                    // runs.
                    if (notFoundElement != null)
                    {
                        AddLog(string.Format("{0}. {1}. {2}", step, dt.Url, BaseConfig<UiText>.Current.DetailDataNotFound), Module1.SERT("㍕㍣㍰㍬", 771699458), true);
                        Session.Targets.RemoveAll(context.IsCurrentTarget);
                    }
                    else
                    {
                        HtmlElement usernameElement = await Driver.FindElementSafe(Module1.SERT("ᆰᆰᇻᇶᇩᇄᆮᇂᆰᆰᇽᇄᇟᇶᇫᇺᇲᇯᇭᇰᇯᆢᆸᇱᇾᇲᇺᆸᇂ", 442962335), false);
                        // Each field lookup is optional. A missing element leaves that field as
                        // mapped from the target.
                        if (usernameElement != null)
                            dt.Username = await usernameElement.EvaluateFunctionAsync<string>(Module1.SERT("עֺֹע֩\u05EEששע\u05F5דע\u05FF׳", 513213831), usernameElement);
                        step = 5;
                        HtmlElement nameElement = await Driver.FindElementSafe("", false);
                        if (nameElement != null)
                        {
                            dt.ExtId = await nameElement.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", nameElement);
                            // One element feeds both fields: ExtId goes through
                            // StringEx.SplitLast, while Name is read again and keeps the full
                            // text.
                            dt.ExtId = StringEx.SplitLast(dt.ExtId, Module1.SERT("ඥ", 1714490762), false);
                            dt.Name = await nameElement.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", nameElement);
                        }
                        step = 6;
                        HtmlElement photoElement = await Driver.FindElementSafe(Module1.SERT("⿹⿹⾿⾻⾱⾍⾵⾹⾸⾢⾷⾿⾸⾥⿾⾖⾥⾤⾵⿺⿱⾲⾳⾷⾺⾳⾤⾺⾹⾱⾹⿱⿿⾋", 1909272534), false);
                        if (photoElement != null)
                            dt.Photo = await photoElement.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", photoElement);
                        step = 7;
                        // Unlike the other lookups here, this one is given an explicit 30000 ms
                        // wait.
                        HtmlElement addressElement = await Driver.WaitElementSafe("", false, 30000);
                        if (addressElement != null)
                        {
                            string addressText = await addressElement.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", addressElement);
                            // City is the text before a marker. Address is the text after another
                            // marker, with the City text removed.
                            dt.City = addressText.GetBefore(Module1.SERT("鍋", 1969918785)).ReplaceByEmpty(new string[]
                            {
                                ""
                            });
                            // Whitespace is trimmed before commas and periods. For example, "Main
                            // St, " becomes "Main St," and then "Main St".
                            dt.Address = addressText.GetAfter(Module1.SERT("피", 50320694)).ReplaceByEmpty(new string[]
                            {
                                dt.City
                            }).TrimEnd().TrimEnd(new char[]
                            {
                                ',',
                                '.'
                            });
                            // When the address contains this text it is discarded rather than
                            // kept.
                            if (dt.Address.Contains(""))
                                dt.Address = null;
                        }
                        step = 8;
                        HtmlElement mapElement = await Driver.FindElementSafe("", false);
                        if (mapElement != null)
                        {
                            // One attribute carries both coordinates. Latitude is cut from between
                            // two markers and longitude from after a third.
                            string latAndLng = await mapElement.GetAttributeAsync(Module1.SERT("\uE29D\uE287\uE290\uE293", 495182581));
                            dt.Latitude = StringHelper.GetBetween(latAndLng, Module1.SERT("擠擭擸撱", 1164076172), Module1.SERT("塹", 1045125215));
                            dt.Longitude = latAndLng.GetAfter(Module1.SERT("⒳⒱Ⓒⓢ", 103556319));
                        }
                        step = 10;
                        HtmlElement phoneElement = await Driver.FindElementSafe("", false);
                        if (phoneElement != null)
                        {
                            dt.Phone = await phoneElement.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", phoneElement);
                            // Keeps the part after a marker and strips three characters from it.
                            dt.Phone = dt.Phone.GetAfter(Module1.SERT("ጎጟ\u1316ፀ", 113120122)).ReplaceByEmpty(new string[]
                            {
                                Module1.SERT("㤔", 576272700),
                                Module1.SERT("\uF601", 822212136),
                                Module1.SERT("ﵨ", 52100419)
                            });
                            // A second, narrower cleanup runs only when the phone text contains
                            // this marker.
                            if (dt.Phone.Contains(Module1.SERT("鐹", 1520473110)))
                            {
                                dt.Phone = dt.Phone.GetAfter(Module1.SERT("遍遜違逃", 1956286521)).ReplaceByEmpty(new string[]
                                {
                                    Module1.SERT("沌", 850816164),
                                    Module1.SERT("诪", 87526339),
                                    Module1.SERT("쾍", 1502334886)
                                }).GetBefore(Module1.SERT("펎", 1169609633));
                            }
                        }
                        step = 11;
                        HtmlElement phone2Element = await Driver.FindElementSafe("", false);
                        if (phone2Element != null)
                        {
                            dt.Phone2 = await phone2Element.EvaluateFunctionAsync<string>("function(e){ return e.innerText }", phone2Element);
                            dt.Phone2 = dt.Phone2.GetAfter("").ReplaceByEmpty(new string[]
                            {
                                Module1.SERT("걻", 972794963),
                                Module1.SERT("ﬠ", 946338569),
                                Module1.SERT("궛", 10005936)
                            });
                        }
                        // When no name was found, the username takes its place and is cleared, so
                        // the value is not kept twice.
                        if (string.IsNullOrEmpty(dt.Name))
                        {
                            dt.Name = dt.Username;
                            dt.Username = null;
                        }
                        step = 15;
                        // Every lead gets the same fixed country, plus the search keyword and
                        // category of the current session.
                        dt.Country = Module1.SERT("☏☠☬☨☣☨☠", 1076700737);
                        dt.Search = Session.SearchKeyword;
                        dt.Category = Session.Category;
                        step = 16;
                        // The prefix is the text between two markers in Session.Cfg.PhoneFormat.
                        // Both phones are normalised against it below.
                        string prefix = StringHelper.GetBetween(Session.Cfg.PhoneFormat, Module1.SERT("\uDC10", 1881726011), Module1.SERT("䐞", 749356087));
                        step = 17;
                        if (!string.IsNullOrEmpty(dt.Phone))
                        {
                            // A phone that does not already match the prefix pattern has the
                            // pattern removed, built from the prefix length, and the prefix is put
                            // in front.
                            if (!Regex.IsMatch(dt.Phone, "" + prefix + Module1.SERT("뇳뇑", 183153039) + prefix))
                            {
                                // The length counts the prefix characters left after one character
                                // is removed from it.
                                int length = prefix.Replace(Module1.SERT("\uF374", 197718879), "").Length;
                                string lengthPattern = "" + length.ToString() + Module1.SERT("閂", 939169279);
                                dt.Phone = prefix + Regex.Replace(dt.Phone, lengthPattern, "");
                            }
                            // Strips six separate characters from the phone before the prefix
                            // pattern is rewritten.
                            dt.Phone = dt.Phone.ReplaceByEmpty(new string[]
                            {
                                Module1.SERT("㊂", 138490543),
                                Module1.SERT("ꐧ", 555328524),
                                Module1.SERT("乁", 710823521),
                                Module1.SERT("襻", 134842707),
                                Module1.SERT("⧎", 338962919),
                                Module1.SERT("雴", 288528090)
                            });
                            string prefixPattern = Module1.SERT("箆", 515275736) + prefix;
                            dt.Phone = Regex.Replace(dt.Phone, prefixPattern, Module1.SERT("햐", 39179680));
                        }
                        step = 18;
                        if (!string.IsNullOrEmpty(dt.Phone2))
                        {
                            // Same normalisation as Phone, except that the check pattern also
                            // allows an optional leading X or plus sign before the prefix.
                            if (!Regex.IsMatch(dt.Phone2, "^(X|\\+)?" + prefix + Module1.SERT("䤝䤿", 355682657) + prefix))
                            {
                                int length2 = prefix.Replace(Module1.SERT("㐊", 16397345), "").Length;
                                string lengthPattern2 = Module1.SERT("ẛỬẛảẼ", 447880903) + length2.ToString() + Module1.SERT("Ⰲ", 1178152063);
                                dt.Phone2 = prefix + Regex.Replace(dt.Phone2, lengthPattern2, "");
                            }
                            dt.Phone2 = dt.Phone2.ReplaceByEmpty(new string[]
                            {
                                Module1.SERT("淼", 836136401),
                                Module1.SERT("㼷", 1674526492),
                                Module1.SERT("⧤", 1453730244),
                                Module1.SERT("捁", 325280617),
                                Module1.SERT("仒", 703221499),
                                Module1.SERT("梁", 1858103471)
                            });
                            string prefixPattern2 = Module1.SERT("裚", 1047431300) + prefix;
                            dt.Phone2 = Regex.Replace(dt.Phone2, prefixPattern2, Module1.SERT("픵", 326489349));
                        }
                        step = 21;
                        // Both numbers go through FormatPhone with the configured format and the
                        // initial filter before they are compared.
                        if (!string.IsNullOrEmpty(dt.Phone))
                            dt.Phone = StringHelper.FormatPhone(dt.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (!string.IsNullOrEmpty(dt.Phone2))
                            dt.Phone2 = StringHelper.FormatPhone(dt.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        // A second number equal to the first is dropped. If Phone is still empty,
                        // Phone2 is promoted: for example, Phone "" and Phone2 "123" become Phone
                        // "123" and Phone2 null.
                        if (dt.Phone == dt.Phone2)
                            dt.Phone2 = null;
                        if (string.IsNullOrEmpty(dt.Phone))
                        {
                            dt.Phone = dt.Phone2;
                            dt.Phone2 = null;
                        }
                        step = 30;
                        // A lead that IsSameLead matches in Result is not added again, and its
                        // target is removed all the same.
                        Lead duplicate = Result.Datas.Where(context.IsSameLead).FirstOrDefault();
                        if (duplicate != null)
                        {
                            AddLog(string.Format("{0}. {1}. {2}", step, dt.Url, BaseConfig<UiText>.Current.DuplicateData), Module1.SERT("탖탱탹탰", 1874710687), true);
                            Session.Targets.RemoveAll(context.IsDuplicateTarget);
                        }
                        else
                        {
                            step = 26;
                            // The target leaves the queue before the lead is added, so a saved
                            // session never holds the same entry as both a target and a result.
                            Session.Targets.RemoveAll(context.IsSavedTarget);
                            Result.AddData(dt);
                            // Updating LastUpdate is what lets SaveSession(false) write. Without
                            // it the save would be skipped as unchanged.
                            Session.LastUpdate = DateTime.Now;
                            SaveSession(false);
                            ((dynamic)FrmMenu).Signin(Account, Result.Datas.Count.ToString());
                            step = 27;
                            // Invoke moves the progress increment onto the UI thread.
                            Invoke(new Action(() => Progres.Value += 1));
                            step = 28;
                            // In debug mode the full lead is logged as JSON.
                            if (Session.IsDebug)
                                AddLog(JsonConvert.SerializeObject(dt), Module1.SERT("狭狊狂狋", 1999336100), true);
                            if (!Session.IsProcessing)
                                return;
                        }
                    }
                    step = 22;
                    // Waits a random number of seconds between the detail interval bounds after
                    // every target, whether it was found, duplicated or saved.
                    await Pause(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                }
                step = 23;
                // StopScrape already saves the session. The second save below persists the cleared
                // LastProcess.
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = "";
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);
                step = 24;
                // Polls up to 100 times at 100 ms intervals. It leaves early once no lead has
                // Progres below 2, the value timerSaveToDb_Tick sets after handling a lead.
                int timeout = 10000;
                int waitCount = 0;
                while (waitCount < timeout / 100)
                {
                    if (Result.Datas.Count(x => x.Progres < 2) == 0)
                        break;
                    await Task.Delay(100);
                    waitCount++;
                }
                step = 25;
                // Navigates back to the URL of the last target handled.
                Browser.WebView.CoreWebView2.Navigate(URL);
                string message = BaseConfig<UiText>.Current.Completed.Replace("{0}", ToolName);
                AddLog(message, "", true);
                ShowSuccessDialog(message, true);
            }
            catch (Exception ex)
            {
                // The message carries the step number so the failing stage can be identified. The
                // scrape is then stopped.
                AddLog(string.Format(BaseConfig<UiText>.Current.UnknownException, step, ex.Message), Module1.SERT("Ⴕႂႂ႟ႂ", 857280752), true);
                StopScrape();
            }
        }
    }
}
