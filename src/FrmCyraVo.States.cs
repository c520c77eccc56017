/*
 * Hand-written async state machines for three of the form's steps, plus small holders of shared
 * values for the lead tests, the progress bar and the waiting label. Each machine keeps the form
 * in its form field and its step in state: -1 before the first run, 0 while parked on an awaiter,
 * -2 once finished. A parked machine re-enters MoveNext, skips the start branch and reads the
 * awaited result. Any exception goes to the builder instead of escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    public partial class FrmCyraVo
    {
        /// <summary>ScrollAndNextPage: collects the targets, then reads their details.</summary>
        private sealed class ScrollPageState : IAsyncStateMachine
        {
            public AsyncVoidMethodBuilder builder;
            public FrmCyraVo form;
            public int state;
            /// <summary>
            /// Kept as a field so that a resumed MoveNext reads the result of the same await that
            /// parked it.
            /// </summary>
            private TaskAwaiter awaiter;

            public void MoveNext()
            {
                try
                {
                    if (state == -1)
                    {
                        awaiter = form.CollectTargets().GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            state = 0;
                            ScrollPageState machine = this;
                            // Passes this machine by ref so the builder calls MoveNext again when
                            // the task ends; returning here leaves the builder incomplete until
                            // then.
                            builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                            return;
                        }
                    }
                    // Rethrows any fault of CollectTargets here, so it reaches the catch and the
                    // builder.
                    awaiter.GetResult();
                }
                catch (Exception ex)
                {
                    state = -2;
                    builder.SetException(ex);
                    return;
                }
                state = -2;
                builder.SetResult();
            }

            public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        }

        /// <summary>GetList: the item elements of the listing page that the browser shows.</summary>
        private sealed class ListState : IAsyncStateMachine
        {
            public AsyncTaskMethodBuilder<List<HtmlElement>> builder;
            public FrmCyraVo form;
            public int state;
            private TaskAwaiter<HtmlElement[]> awaiter;

            public void MoveNext()
            {
                List<HtmlElement> items;
                try
                {
                    if (state == -1)
                    {
                        // Takes every anchor inside an li element with class item, in page order.
                        awaiter = form.Driver.QuerySelectorAllAsync("li.item a").GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            state = 0;
                            ListState machine = this;
                            builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                            return;
                        }
                    }
                    // ToList copies the array, so the caller gets a List it may change.
                    items = awaiter.GetResult().ToList();
                }
                catch (Exception ex)
                {
                    state = -2;
                    builder.SetException(ex);
                    return;
                }
                state = -2;
                builder.SetResult(items);
            }

            public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        }

        /// <summary>GetDetail: reads the detail page of every target left.</summary>
        private sealed class DetailState : IAsyncStateMachine
        {
            public AsyncVoidMethodBuilder builder;
            public FrmCyraVo form;
            public int state;

            public void MoveNext()
            {
                // ExtractData runs at once with no await and no try, so the builder gets SetResult
                // only if it returns.
                state = -2;
                form.ExtractData();
                builder.SetResult();
            }

            public void SetStateMachine(IAsyncStateMachine stateMachine) { }
        }

        /// <summary>The lead that ExtractData reads, and the tests on it.</summary>
        private sealed class LeadContext
        {
            public Lead Dt;

            /// <summary>
            /// All four tests compare with ordinal string equality against Dt.Url. A lead or target
            /// matches exactly when its url equals the current one, two null urls also match, and a
            /// null Dt throws.
            /// </summary>
            public bool IsCurrentTarget(LeadTarget target) => target.Url == Dt.Url;
            public bool IsSameLead(Lead lead) => lead.Url == Dt.Url;
            public bool IsDuplicateTarget(LeadTarget target) => target.Url == Dt.Url;
            public bool IsSavedTarget(LeadTarget target) => target.Url == Dt.Url;
        }

        private sealed class ProgressState
        {
            public FrmCyraVo Owner;
            public int Total;

            public void ShowTotal()
            {
                // Resets the bar to empty at the new maximum before showing it; for example, Total
                // 40 gives a bar from 0 to 40.
                Owner.Progres.Maximum = Total;
                Owner.Progres.Value = 0;
                Owner.Progres.Visible = true;
            }
        }

        /// <summary>Shows the wait of inSecond seconds, counted down by TimerWaiting.</summary>
        private sealed class WaitingState
        {
            public FrmCyraVo Owner;
            public int inSecond;

            public void Show()
            {
                // Tag keeps the seconds as a number beside the formatted text; with the default
                // text, 5 shows "Waiting 5 s".
                Owner.Waiting.Tag = inSecond;
                Owner.Waiting.Text = string.Format(UiText.Current.Waiting, inSecond);
                // A count of zero or less hides the label and stops the timer; any positive count
                // shows and starts both.
                Owner.Waiting.Visible = inSecond > 0;
                Owner.TimerWaiting.Enabled = inSecond > 0;
            }
        }
    }
}
