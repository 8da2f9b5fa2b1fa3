/*
 * Shows HTTP traffic reported by HttpDebugger in a window: capture events are moved onto the UI
 * thread, stored in connections, and shown in a list box that a debounced timer rebuilds through
 * _UpdateRequestMatch using the search box text. Selecting a row runs _ShowItem, which fills the
 * raw views and timing stats, while the JSON and XML tabs are formatted only when they are
 * visible. Two flags, _mute_update and _mute_interface, stop handlers from running again while the
 * list is being rebuilt, cleared or loaded. The shown rows can be saved as JSON and read back
 * through LoadFile, which replaces the captured items.
 */
using Broker.HttpDebugger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace LorbeTor
{
    /// <summary>
    /// The list box shows a filtered copy of connections, refreshed only when _UpdateRequestMatch
    /// runs, so a new capture appears after the debounce timer fires and not at once.
    /// </summary>
    public class HttpDebugForm : Form
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so timer_Tick can touch controls
        /// directly; its Interval is changed by the search box handler and reused by the capture
        /// handlers.
        /// </summary>
        private readonly Timer timer = new Timer();

        /// <summary>
        /// Pairs one captured request with its response, if any; Json.NET writes and reads it
        /// through the public request and response properties when saving and loading.
        /// </summary>
        public class ListItem
        {
            private HttpDebuggerRequestEventArgs _request;

            /// <summary>
            /// The public setter lets Json.NET fill the value back in when a saved file is loaded.
            /// </summary>
            public HttpDebuggerRequestEventArgs request {
                get { return _request; }
                set { _request = value; }
            }

            private HttpDebuggerResponseEventArgs _response;

            /// <summary>
            /// Stays null until HttpDebugger_OnResponse finds this item by RequestId and stores the
            /// response.
            /// </summary>
            public HttpDebuggerResponseEventArgs response {
                get { return _response; }
                set { _response = value; }
            }

            /// <summary>
            /// Excluded from the saved JSON because it is derived from request. A missing inner
            /// request gives 0.
            /// </summary>
            [JsonIgnore]
            public long RequestId {
                get { return request.request?.Id ?? 0; }
            }

            /// <summary>
            /// This text is what the list box shows, for example "200\tGET /api/items", and "---"
            /// while no response with a positive code has arrived. It is also searched by _IsMatch.
            /// </summary>
            public override string ToString()
            {
                string code = "---";
                // The comparison on a null-propagated int is false when either the response or its
                // inner response is null, so both an unanswered request and a code of 0 show
                // "---".
                if (response?.response?.HttpCode > 0)
                    code = response.response.HttpCode.ToString();
                return code + "\t" + request.request.Method + " " + request.request.Url.AbsolutePath;
            }

            /// <summary>
            /// Builds HTTP-style text for the Raw request tab and for _IsMatch: a line with the
            /// method and full URI, one header per line, a blank line, then the body.
            /// </summary>
            public string GetRawRequest()
            {
                StringBuilder sb = new StringBuilder();
                // AbsoluteUri keeps the scheme, host and query, unlike the shorter path used by
                // ToString.
                sb.AppendLine(request.request.Method + " " + request.request.Url.AbsoluteUri);
                foreach (string o in request.request.Headers)
                    sb.AppendLine(o);
                // The blank line separates the headers from the body, as in an HTTP message, and
                // is written even when there is no body.
                sb.AppendLine("");
                string b = request.request.Data;
                // A null or empty body adds nothing after the blank line.
                if (!string.IsNullOrEmpty(b))
                    sb.AppendLine(b);

                return sb.ToString();
            }

            /// <summary>
            /// Returns null when no response has been recorded yet, so callers can tell an
            /// unanswered request from an empty one.
            /// </summary>
            public string GetRawResponse()
            {
                if (response?.response == null) {
                    return null;
                }
                // Unlike GetRawRequest, no line is written before the headers; the status code
                // shows only in the list text from ToString.
                StringBuilder sb = new StringBuilder();
                foreach (string o in response.response.Headers)
                    sb.AppendLine(o);
                sb.AppendLine("");
                string b = response.response.Data;
                if (!string.IsNullOrEmpty(b))
                    sb.AppendLine(b);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Master store of every captured or loaded item, in arrival order. Items are added only
        /// inside RunOnUiThread callbacks or from menu handlers, and the list is emptied by clear
        /// and by LoadFile.
        /// </summary>
        private List<ListItem> connections = new List<ListItem>();

        /// <summary>
        /// True while the list box is being rebuilt, so the selection handler and nested refilters
        /// return early instead of reacting to selections made by code.
        /// </summary>
        private bool _mute_update;
        /// <summary>
        /// True during clear and load; capture handlers then drop incoming events, and the timer
        /// refilter and selection handling are skipped.
        /// </summary>
        private bool _mute_interface;
        /// <summary>
        /// Kept between uses so repeated searches reuse one window; replaced when its handle is
        /// gone.
        /// </summary>
        private SearchTbForm searchForm;

        /// <summary>
        /// Owns the context menus, which are created with it, so Dispose releases them.
        /// </summary>
        private IContainer components;
        private ListBox listBoxRequests;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TabControl tabControlRequest;
        private TabPage tabPageRequestRaw;
        private TabPage tabPageRequestJson;
        private TabPage tabPageRequestXML;
        private RichTextBox textBoxRequestRaw;
        private ContextMenuStrip contextMenuStripRaw;
        private ToolStripMenuItem zawijajWierszeToolStripMenuItem;
        private ToolStripMenuItem notepadToolStripMenuItem;
        private TabControl tabControlResponse;
        private TabPage tabPageResponseRaw;
        private RichTextBox textBoxResponseRaw;
        private TabPage tabPageResponseJSON;
        private TabPage tabPageResponseXML;
        private TabPage tabPageResponseStats;
        private RichTextBox textBoxResponseStats;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelResponse;
        private ContextMenuStrip contextMenuStripList;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        private SaveFileDialog saveFileDialog;
        private RichTextBox textBoxResponseJson;
        private RichTextBox textBoxRequestJson;
        private RichTextBox textBoxResponseXML;
        private RichTextBox textBoxRequestXML;
        private ToolStripMenuItem searchToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem loadToolStripMenuItem;
        private OpenFileDialog openFileDialog;
        private ToolStrip toolStripSearch;
        private ToolStripLabel toolStripLabelSearch;
        private ToolStripTextBox toolStripTextBoxSearch;
        private ToolStripButton toolStripButtonClear;
        private Panel panelRequestRaw;
        private Panel panelRequestJson;
        private Panel panelRequestXML;
        private Panel panelResponseRaw;
        private Panel panelResponseJson;
        private Panel panelResponseXML;
        private Panel panelResponseStats;

        /// <summary>
        /// Null unless exactly one row is selected, because the list allows multiple selection.
        /// </summary>
        private ListItem current_list_item {
            get {
                if (listBoxRequests.SelectedItems.Count != 1)
                    return null;
                return listBoxRequests.SelectedItems[0] as ListItem;
            }
        }

        /// <summary>
        /// Tick is attached once here. The 300 ms interval holds only until the search box handler
        /// sets 250 or 1000; the capture handlers restart the timer with whatever interval was set
        /// last.
        /// </summary>
        public HttpDebugForm()
        {
            InitializeComponent();
            timer.Interval = 300;
            timer.Tick += timer_Tick;
        }

        /// <summary>
        /// Capture is switched on only after both handlers are attached, so the first events are
        /// not lost.
        /// </summary>
        private void HttpDebugForm_Load(object sender, EventArgs e)
        {
            HttpDebugger.OnRequest += HttpDebugger_OnRequest;
            HttpDebugger.OnResponse += HttpDebugger_OnResponse;
            HttpDebugger.Enabled = true;
            // Overrides the designer settings of WordWrap false and both scroll bars, so all seven
            // boxes start wrapped with a vertical bar only.
            _ShowWordWrap(true);
        }

        #region RichTextBoxResetPosition

        /// <summary>
        /// Matches the Win32 POINT layout of two 32-bit integers; it is passed by reference so the
        /// control can write the offset into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT { public int X, Y; };

        /// <summary>
        /// The rich edit scroll messages read or set the scroll offset through a POINT passed as
        /// lParam.
        /// </summary>
        const int EM_GETSCROLLPOS = 0x4DD;
        const int EM_SETSCROLLPOS = 0x4DE;

        /// <summary>
        /// The ref POINT overload serves the scroll messages; the IntPtr overload below serves
        /// WM_SETREDRAW, whose wParam carries the on/off flag.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, ref POINT lp);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        const int WM_SETREDRAW = 0x0B;

        /// <summary>
        /// Reads the rich edit control's scroll offset in pixels so it can be put back after the
        /// text has been reselected.
        /// </summary>
        POINT GetTextScrollPosition(RichTextBox rtb)
        {
            POINT point = new POINT();
            SendMessage(rtb.Handle, EM_GETSCROLLPOS, 0, ref point);
            return point;
        }
        /// <summary>
        /// Puts back an offset read earlier by GetTextScrollPosition; the POINT goes by reference
        /// because the message expects a pointer.
        /// </summary>
        void SetTextScrollPosition(RichTextBox rtb, POINT point)
        {
            SendMessage(rtb.Handle, EM_SETSCROLLPOS, 0, ref point);
        }

        /// <summary>
        /// Sending WM_SETREDRAW with 0 stops the control from painting until _EndUpdate sends 1;
        /// calls must be paired or the control stays frozen.
        /// </summary>
        void _BeginUpdate(Control c)
        {
            SendMessage(c.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }
        /// <summary>
        /// Re-enabling redraw does not repaint by itself, so the control is invalidated and updated
        /// at once.
        /// </summary>
        void _EndUpdate(Control c)
        {
            SendMessage(c.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            c.Invalidate();
            c.Update();
        }

        #endregion

        /// <summary>
        /// Marks every case-insensitive occurrence of str in yellow while keeping the user's
        /// selection and scroll position. A null box is ignored.
        /// </summary>
        void _HighlightText(RichTextBox rtb, string str)
        {
            if (rtb == null)
                return;
            // Selection and scroll offset are read before SelectAll below changes both.
            int start = rtb.SelectionStart;
            int length = rtb.SelectionLength;
            POINT point = GetTextScrollPosition(rtb);
            // Redraw stays off while many selections are made, so the box does not flicker or
            // repaint once per match; the finally block turns it back on even if Find throws.
            _BeginUpdate(rtb);
            try {
                // Clearing the back colour of the whole text first removes highlights from an
                // earlier query, so an empty or whitespace query leaves the box with no highlights
                // at all.
                rtb.SelectAll();
                rtb.SelectionBackColor = rtb.BackColor;
                if (!string.IsNullOrWhiteSpace(str)) {
                    int start_index = 0;
                    while (start_index < rtb.TextLength) {
                        // RichTextBoxFinds.None omits MatchCase, so the search ignores case, and
                        // Find returns -1 when nothing is left. Example: text "Get get" and query
                        // "get" match at 0 and at 4; start_index goes 0, 3, 7, and the loop ends
                        // because 7 equals TextLength.
                        int pos = rtb.Find(str, start_index, RichTextBoxFinds.None);
                        if (pos < 0)
                            break;
                        rtb.Select(pos, str.Length);
                        rtb.SelectionBackColor = Color.Yellow;
                        // Advancing by at least one character keeps the loop moving forward even
                        // if Find ever returns a zero-length match, so it cannot spin on the same
                        // position.
                        start_index = pos + Math.Max(str.Length, 1);
                    }
                }
                // The caller's selection and scroll offset are restored after the highlight pass,
                // because each Select call above moves the caret and can scroll the view to the
                // match.
                rtb.Select(start, length);
                SetTextScrollPosition(rtb, point);
            } finally {
                _EndUpdate(rtb);
            }
        }

        /// <summary>
        /// Only the box on the selected tab of each side is highlighted; boxes on other tabs are
        /// left as they are.
        /// </summary>
        private void _UpdateHighlight()
        {
            // The query is trimmed here and in _UpdateRequestMatch(string), so rows are filtered
            // and text is highlighted with the same text.
            string q = toolStripTextBoxSearch.Text?.Trim();
            var rtb = _current_request_textbox();
            if (rtb != null)
                _HighlightText(rtb, q);
            rtb = _current_response_textbox();
            if (rtb != null)
                _HighlightText(rtb, q);
        }

        /// <summary>
        /// The timer is one-shot: it is stopped on the first tick, so each burst of typing or
        /// incoming traffic causes a single refilter.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first means the rebuild below cannot be followed by another tick until
            // something restarts the timer.
            timer.Stop();
            _UpdateRequestMatch();
        }

        /// <summary>
        /// Both flags guard against re-entry: rebuilding the list fires SelectedIndexChanged, and a
        /// clear or load in progress must not be refiltered halfway through.
        /// </summary>
        private void _UpdateRequestMatch()
        {
            if (_mute_update || _mute_interface)
                return;
            try {
                _mute_update = true;
                // The raw search text is passed; the overload trims it.
                _UpdateRequestMatch(toolStripTextBoxSearch.Text);
                _UpdateHighlight();
            } finally {
                _mute_update = false;
            }
        }

        /// <summary>
        /// F5 moves focus to the search box and selects its text.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey sees keys before the focused control does, so F5 works from any
            // control in the form; returning true keeps the key from going further.
            if (keyData == Keys.F5) {
                // Search on F5.
                toolStripTextBoxSearch.Focus();
                toolStripTextBoxSearch.SelectAll();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns null for any tab it does not know, and callers skip null.
        /// </summary>
        private RichTextBox _current_request_textbox()
        {
            if (tabControlRequest.SelectedTab == tabPageRequestRaw)
                return textBoxRequestRaw;
            else if (tabControlRequest.SelectedTab == tabPageRequestJson)
                return textBoxRequestJson;
            else if (tabControlRequest.SelectedTab == tabPageRequestXML)
                return textBoxRequestXML;
            return null;
        }

        /// <summary>
        /// Covers the Stats tab too, so the timing text can also be highlighted.
        /// </summary>
        private RichTextBox _current_response_textbox()
        {
            if (tabControlResponse.SelectedTab == tabPageResponseRaw)
                return textBoxResponseRaw;
            else if (tabControlResponse.SelectedTab == tabPageResponseJSON)
                return textBoxResponseJson;
            else if (tabControlResponse.SelectedTab == tabPageResponseXML)
                return textBoxResponseXML;
            else if (tabControlResponse.SelectedTab == tabPageResponseStats)
                return textBoxResponseStats;
            return null;
        }

        /// <summary>
        /// Applies one wrap setting to all seven boxes, on both the request and the response side.
        /// </summary>
        void _ShowWordWrap(bool enable)
        {
            _ShowWordWrap(textBoxRequestRaw, enable);
            _ShowWordWrap(textBoxRequestJson, enable);
            _ShowWordWrap(textBoxRequestXML, enable);

            _ShowWordWrap(textBoxResponseRaw, enable);
            _ShowWordWrap(textBoxResponseJson, enable);
            _ShowWordWrap(textBoxResponseXML, enable);
            _ShowWordWrap(textBoxResponseStats, enable);
        }

        void _ShowWordWrap(RichTextBox tb, bool enable)
        {
            tb.WordWrap = enable;
            // Wrapped text never needs a horizontal bar, so wrapping keeps only the vertical one;
            // without wrapping both bars are shown.
            tb.ScrollBars = enable ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.Both;
        }

        /// <summary>
        /// An item matches a blank query; otherwise the query is searched, ignoring case, in the
        /// list text, then the raw request, then the raw response.
        /// </summary>
        private bool _IsMatch(ListItem li, string q)
        {
            if (li == null)
                return false;
            if (string.IsNullOrWhiteSpace(q))
                return true;
            // The list text includes the status code, so a query such as "404" matches items by
            // code as well as by path.
            if (li.ToString()?.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            if (li.GetRawRequest()?.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            // GetRawResponse returns null for an unanswered request; null?.IndexOf gives null, and
            // null >= 0 is false, so that check is skipped without an error.
            if (li.GetRawResponse()?.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Starts as Keys.None, so the first change uses the shorter 250 ms delay.
        /// </summary>
        Keys _last_pressed_key;

        /// <summary>
        /// Remembers the last key because TextChanged itself does not report which key caused the
        /// change.
        /// </summary>
        private void toolStripTextBoxSearchKeyDown(object sender, KeyEventArgs e)
        {
            _last_pressed_key = e.KeyCode;
        }

        /// <summary>
        /// Deleting text waits 1000 ms before filtering, typing waits 250 ms, so the delay restarts
        /// on every change and the list is rebuilt only after a pause.
        /// </summary>
        private void toolStripTextBoxSearchCharChange(object sender, EventArgs e)
        {
            timer.Stop();
            if (_last_pressed_key == Keys.Back || _last_pressed_key == Keys.Delete)
                timer.Interval = 1000;
            else
                timer.Interval = 250;
            timer.Start();
        }

        private void toolStripButtonClearClick(object sender, EventArgs e)
        {
            // Setting the text fires TextChanged when the box held text, which schedules a
            // refilter that shows all items again and writes a new count to the status label.
            toolStripTextBoxSearch.Text = String.Empty;
            toolStripStatusLabelResponse.Text = String.Empty;
        }

        /// <summary>
        /// Pairs a response with its request by RequestId. Responses with no matching captured
        /// request, for example after a clear, are dropped.
        /// </summary>
        private void HttpDebugger_OnResponse(object sender, HttpDebuggerResponseEventArgs e)
        {
            // The check runs on the capture thread before marshalling, so muted events are lost
            // rather than queued for later.
            if (_mute_interface)
                return;
            ControlThreadingExtensions.RunOnUiThread(
                this,
                () => {
                    // When several items share an id, only the first one in connections receives
                    // the response.
                    var item = connections.FirstOrDefault(x => x.RequestId == e.response.RequestId);
                    if (item == null)
                        return;
                    // A later response with the same id replaces the earlier one on this item.
                    item.response = e;
                    // The detail views are refreshed immediately when the response belongs to
                    // the selected item, whether or not a filter is active.
                    if (current_list_item?.RequestId == e.response.RequestId) {
                        _ShowItem(item);
                    }
                    // Stop followed by Start restarts the debounce interval, so a burst of traffic
                    // causes a single list rebuild.
                    timer.Stop();
                    timer.Start();
                }
                );
        }

        /// <summary>
        /// Captured events are marshalled to the UI thread before the list is touched. Ignored
        /// while a clear or load has muted the interface.
        /// </summary>
        private void HttpDebugger_OnRequest(object sender, HttpDebuggerRequestEventArgs e)
        {
            if (_mute_interface)
                return;
            ControlThreadingExtensions.RunOnUiThread(
                this,
                () => {
                    // The new item has no response yet, so its row shows "---" until a matching
                    // response arrives.
                    var item = new ListItem { request = e };
                    // Only connections is updated here; the list box gets the row when the timer
                    // fires.
                    connections.Add(item);
                    timer.Stop();
                    timer.Start();
                }
                );
        }

        /// <summary>
        /// Capture is switched off and the handlers are detached so a closed form no longer
        /// receives events.
        /// </summary>
        private void HttpDebuggerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            HttpDebugger.Enabled = false;
            HttpDebugger.OnRequest -= HttpDebugger_OnRequest;
            HttpDebugger.OnResponse -= HttpDebugger_OnResponse;
        }

        private void listBoxRequests_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selections made by code during a rebuild are ignored here, because
            // _UpdateRequestMatch calls _ShowItem itself when it needs to.
            if (_mute_update || _mute_interface)
                return;
            // current_list_item is null when zero or several rows are selected, and _ShowItem then
            // clears the views.
            _ShowItem(current_list_item);
        }

        /// <summary>
        /// Rebuilds the list from connections, keeping only the items that match the trimmed query,
        /// and reselects the item that was selected before, matched by RequestId. If that item is
        /// gone, the first row is selected; if the list is empty, the views are cleared.
        /// </summary>
        private void _UpdateRequestMatch(string search_query = null)
        {
            // A null query becomes empty, so the checks below need no null test.
            search_query = search_query?.Trim() ?? string.Empty;
            // The id is read before Items.Clear, because clearing drops the selection and
            // current_list_item would then return null.
            var selected_id = current_list_item?.RequestId;
            // Where is lazy, so _IsMatch runs inside the foreach below, while the list box is in
            // BeginUpdate.
            IEnumerable<ListItem> filtered;
            if (!string.IsNullOrWhiteSpace(search_query))
                filtered = connections.Where(li => _IsMatch(li, search_query));
            else
                filtered = connections;
            // The previous flag value is restored rather than reset to false, so a caller that had
            // already muted updates stays muted after this returns.
            var oldvalue = _mute_update;
            _mute_update = true;
            // BeginUpdate stops the list box from repainting after every Add; EndUpdate in the
            // finally block turns painting back on.
            listBoxRequests.BeginUpdate();
            try {
                listBoxRequests.Items.Clear();
                foreach (var li in filtered)
                    listBoxRequests.Items.Add(li);
                // selected_id is null when no single row was selected, and the first row is then
                // taken instead.
                if (selected_id != null) {
                    for (int i = 0; i < listBoxRequests.Items.Count; i++) {
                        var req_id = (listBoxRequests.Items[i] as ListItem)?.RequestId;
                        if (req_id == selected_id) {
                            // The SelectedIndexChanged handler returns early here because
                            // _mute_update is set, so _ShowItem is not called; the views still
                            // show this same item. Example: with id 7 selected, a new capture
                            // triggers a rebuild, id 7 is found at index 3 and selected again, and
                            // the detail views are left as they are.
                            listBoxRequests.SelectedIndex = i;
                            // The count is the number of rows left after filtering, for example 12
                            // rows out of 40 captured.
                            toolStripStatusLabelResponse.Text = string.Format("Znaleziono: {0} wpisów.", listBoxRequests.Items.Count);
                            // Returning here still runs the finally block, so EndUpdate and the
                            // flag restore happen; the status text is set first because the line
                            // after the try is skipped.
                            return;
                        }
                    }
                }
                if (listBoxRequests.Items.Count > 0) {
                    listBoxRequests.SelectedIndex = 0;
                    // _ShowItem is called directly because the muted selection handler will not
                    // call it.
                    _ShowItem(current_list_item);
                }
                else
                    _ShowItem(null);
            } finally {
                listBoxRequests.EndUpdate();
                _mute_update = oldvalue;
            }
            // Reached only when the previous selection was not found again.
            toolStripStatusLabelResponse.Text = string.Format("Znaleziono: {0} wpisów.", listBoxRequests.Items.Count);
        }

        /// <summary>
        /// The raw views are always filled. The JSON and XML views are only emptied here, and are
        /// filled lazily for whichever tab is currently visible.
        /// </summary>
        private void _ShowItem(ListItem item)
        {
            // An unanswered request gives null from GetRawResponse, which becomes an empty
            // response pane.
            textBoxRequestRaw.Text = item?.GetRawRequest() ?? "";
            textBoxResponseRaw.Text = item?.GetRawResponse() ?? "";

            // These boxes must be emptied, because tabPageRequestOrResponseFill fills only empty
            // boxes; otherwise the previous item's JSON or XML would stay.
            textBoxRequestJson.Text = "";
            textBoxResponseJson.Text = "";
            textBoxRequestXML.Text = "";
            textBoxResponseXML.Text = "";
            if (item != null) {
                // When there is no response yet, the end time falls back to the start time, so
                // Elapsed shows zero rather than failing.
                TimeSpan elapsed = (item.response?.response?.TimeStamp ?? item.request.request.TimeStamp) - item.request.request.TimeStamp;
                // With no response, the End line has nothing after the label, because a null value
                // formats as empty. Example: a start of 10:00:00.000 and an end of 10:00:00.250
                // give "Elapsed: 00:00:00.2500000".
                textBoxResponseStats.Text =
                    string.Format("Start: {0}\r\n", item.request.request.TimeStamp)
                    + string.Format("End: {0}\r\n", item.response?.response?.TimeStamp)
                    + string.Format("Elapsed: {0}", elapsed);

                // Enter does not fire for a tab that is already shown, so the handler is called
                // directly to fill the visible JSON or XML view.
                if (tabControlRequest.SelectedTab == tabPageRequestJson)
                    tabPageRequestJson_Enter(tabPageRequestJson, null);
                // The response JSON tab uses the same handler; the sender chooses the side.
                if (tabControlResponse.SelectedTab == tabPageResponseJSON)
                    tabPageRequestJson_Enter(tabPageResponseJSON, null);
                if (tabControlRequest.SelectedTab == tabPageRequestXML)
                    tabPageRequestXML_Enter(tabPageRequestXML, null);
                if (tabControlResponse.SelectedTab == tabPageResponseXML)
                    tabPageRequestXML_Enter(tabPageResponseXML, null);
            }
            else {
                textBoxResponseStats.Text = "";
            }
            // Setting Text drops the earlier formatting, so the highlight is applied again to the
            // new content.
            _UpdateHighlight();
        }

        /// <summary>
        /// The shared menu opens only over a text box, and its wrap check mark then mirrors that
        /// box.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            var ownerfield = this._get_sender_control(sender);
            if (ownerfield != null) {
                var tb = ownerfield as TextBoxBase;
                if (tb != null) {
                    zawijajWierszeToolStripMenuItem.Checked = tb.WordWrap;
                    return;
                }
            }
            // The menu is cancelled when it is not over a text box, for example when no source
            // control is known.
            e.Cancel = true;
        }

        /// <summary>
        /// Resolves the text box or tree that a context menu was opened on, whether the sender is
        /// the menu itself or one of its items.
        /// </summary>
        private Control _get_sender_control(object sender)
        {
            // For a ContextMenuStrip, SourceControl is the control it was opened on. Items in a
            // submenu are owned by a drop-down rather than the ContextMenuStrip, so they resolve
            // to null.
            if (sender != null) {
                if (sender is ContextMenuStrip)
                    return (sender as ContextMenuStrip).SourceControl;
                else if (sender is ToolStripItem) {
                    var tool = sender as ToolStripItem;
                    if (tool != null) {
                        var menu = tool.Owner as ContextMenuStrip;
                        if (menu != null)
                            return menu.SourceControl;
                    }
                }
            }
            return null;
        }

        private void zawijajWierszeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ownerfield = this._get_sender_control(sender);
            // A RichTextBox goes through _ShowWordWrap so its scroll bars change with the wrap
            // setting; any other text box only has WordWrap toggled.
            var rtb = ownerfield as RichTextBox;
            if (rtb != null) {
                _ShowWordWrap(rtb, !rtb.WordWrap);
            }
            else {
                var tb = ownerfield as TextBoxBase;
                if (tb != null) {
                    tb.WordWrap = !tb.WordWrap;
                }
            }
        }

        /// <summary>
        /// Fills a box only while it is empty, so switching tabs back and forth does not reformat
        /// the same content again. Any formatting error is shown in the status bar instead of being
        /// thrown.
        /// </summary>
        void tabPageRequestOrResponseFill(Action<TextBoxBase, string> fill, TextBoxBase tb, string data)
        {
            if (string.IsNullOrEmpty(tb?.Text)) {
                // The status text is cleared before filling, so any notice shown afterwards comes
                // from this fill.
                toolStripStatusLabelResponse.Text = "";
                try {
                    // Null data, from no selected item or no response, leaves the box empty, so
                    // the next Enter tries again.
                    if (data != null) {
                        fill(tb, data);
                        _UpdateHighlight();
                    }
                }
                catch (Exception ex) {
                    toolStripStatusLabelResponse.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Serves both JSON tabs, using the sender to choose the request or the response side.
        /// </summary>
        private void tabPageRequestJson_Enter(object sender, EventArgs e)
        {
            // An unknown sender leaves tb and data null, and the fill method then does nothing.
            string data = null;
            TextBoxBase tb = null;
            if (sender == tabPageRequestJson) {
                tb = textBoxRequestJson;
                data = current_list_item?.request?.request?.Data;
            }
            else if (sender == tabPageResponseJSON) {
                tb = textBoxResponseJson;
                data = current_list_item?.response?.response?.Data;
            }
            tabPageRequestOrResponseFill(SetJsonText, tb, data);
        }

        /// <summary>
        /// Valid JSON is shown indented; text that does not parse is shown unchanged, with a notice
        /// in the status bar.
        /// </summary>
        void SetJsonText(TextBoxBase tb, string s)
        {
            // Clearing first means a blank body leaves the box empty and sets no status text.
            tb.Text = "";
            if (string.IsNullOrWhiteSpace(s))
                return;
            try {
                // JToken.Parse accepts objects, arrays and single values; serializing again with
                // Indented spreads {"a":1} over several lines.
                JToken parsedJson = JToken.Parse(s);
                tb.Text = JsonConvert.SerializeObject(parsedJson, Formatting.Indented);
                toolStripStatusLabelResponse.Text = "";
            }
            catch (JsonReaderException) {
                tb.Text = s;
                toolStripStatusLabelResponse.Text = "Zawartość nie zawiera formatu JSON.";
            }
        }

        /// <summary>
        /// Only text containing an XML declaration is parsed, starting from the declaration itself,
        /// so anything before it is skipped. A parse error reaches the status bar through
        /// tabPageRequestOrResponseFill.
        /// </summary>
        void SetXmlText(TextBoxBase tb, string s)
        {
            tb.Text = "";
            // Text without an XML declaration, such as "<a/>" alone, leaves the box empty and
            // shows no status message.
            var i = s.IndexOf("<?xml", StringComparison.InvariantCultureIgnoreCase);
            if (i >= 0) {
                var doc = XDocument.Parse(s.Substring(i));
                // XDocument.ToString writes indented XML without the declaration line.
                tb.Text = doc.ToString();
            }
        }

        /// <summary>
        /// Cancels the menu unless it was opened over a TreeView; the expand and collapse handlers
        /// below find the same control.
        /// </summary>
        private void contextMenuStripTree_Opening(object sender, CancelEventArgs e)
        {
            var ownerfield = this._get_sender_control(sender);
            if (ownerfield == null || !(ownerfield is TreeView))
                e.Cancel = true;
        }

        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ownerfield = this._get_sender_control(sender);
            if (ownerfield != null && ownerfield is TreeView)
                (ownerfield as TreeView).ExpandAll();
        }

        private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ownerfield = this._get_sender_control(sender);
            if (ownerfield != null && ownerfield is TreeView)
                (ownerfield as TreeView).CollapseAll();
        }

        private void notepadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try {
                var ownerfield = this._get_sender_control(sender);
                if (ownerfield != null) {
                    var tb = ownerfield as TextBoxBase;
                    if (tb != null) {
                        // The ".txt" extension makes the shell open the file in the default text
                        // editor.
                        string fn = Path.GetTempFileName() + ".txt";
                        // Only the plain text is written; highlight colours are lost.
                        File.WriteAllText(fn, tb.Text);
                        // UseShellExecute lets the shell open the file by its extension instead of
                        // running it as a program.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = fn, UseShellExecute = true });
                    }
                }
            }
            catch (Exception ex) {
                _ShowException(ex);
            }
        }

        private void contextMenuStripList_Opening(object sender, CancelEventArgs e)
        {
            // Save is enabled only while at least one row is selected; what it writes is decided
            // in saveToolStripMenuItem_Click.
            saveToolStripMenuItem.Enabled = listBoxRequests.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Muting makes capture events that arrive during the clear get dropped instead of being
        /// added to a half-cleared list.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mute_interface = true;
            connections.Clear();
            // The string overload does not check the mute flags, so the list is still rebuilt,
            // here from the emptied connections.
            _UpdateRequestMatch(toolStripTextBoxSearch.Text);
            _ShowItem(null);
            _mute_interface = false;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mute_interface = false;
            try {
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog.FileName)) {
                    // Only the rows currently shown are saved, so an active filter limits what is
                    // written to the file.
                    string json = JsonConvert.SerializeObject(listBoxRequests.Items.Cast<ListItem>(), Formatting.Indented);
                    // An existing file is overwritten. RequestId is left out by its JsonIgnore
                    // attribute; request and response are written in full.
                    File.WriteAllText(saveFileDialog.FileName, json);
                }
            }
            catch (Exception ex) {
                _ShowException(ex);
            }
            finally {
                _mute_interface = false;
            }
        }

        private void listBoxRequests_DragEnter(object sender, DragEventArgs e)
        {
            // Dragged files get the Copy effect; any other data keeps the default effect of None.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void listBoxRequests_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void _ShowException(Exception ex, string caption = null)
        {
            // The stack trace is added under the message, and the default caption is used when
            // none is given.
            MsgBox.Show(this, ex.Message + "\r\n" + ex.StackTrace, caption ?? "Błąd", MessageBoxIcon.Hand, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Serves both XML tabs, using the sender to choose the request or the response side.
        /// </summary>
        private void tabPageRequestXML_Enter(object sender, EventArgs e)
        {
            string request_data = null;
            TextBoxBase request_textbox = null;
            if (sender == tabPageRequestXML) {
                request_textbox = textBoxRequestXML;
                request_data = current_list_item?.request?.request?.Data;
            }
            else if (sender == tabPageResponseXML) {
                request_textbox = textBoxResponseXML;
                request_data = current_list_item?.response?.response?.Data;
            }
            // Works like the JSON handler, with the sender choosing the request or response side.
            tabPageRequestOrResponseFill(SetXmlText, request_textbox, request_data);
        }

        /// <summary>
        /// A new search window is created when the old one's handle is gone, since a closed form
        /// cannot be shown again.
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ownerfield = this._get_sender_control(sender);
            if (ownerfield != null && ownerfield is TextBoxBase) {
                if (searchForm != null) {
                    if (!searchForm.IsHandleCreated) {
                        searchForm = new LorbeTor.SearchTbForm();
                    }
                }
                else {
                    searchForm = new LorbeTor.SearchTbForm();
                }
                // The window is pointed at the box the menu was opened on each time, so one window
                // serves all boxes.
                searchForm.searchTextBox = ownerfield as TextBoxBase;
                if (!searchForm.Visible) {
                    searchForm.Show();
                }
                else {
                    searchForm.BringToFront();
                }
            }
        }

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Capture events are dropped while the dialog is open and the file is read.
            _mute_interface = true;
            try {
                if (openFileDialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(openFileDialog.FileName)) {
                    LoadFile(openFileDialog.FileName);
                }
            }
            catch (Exception ex) {
                // LoadFile handles its own errors, so only dialog failures reach this catch.
                _ShowException(ex);
            }
            finally {
                _mute_interface = false;
            }
        }

        /// <summary>
        /// The current captures are cleared before the file is read, so a failed load leaves the
        /// list empty rather than mixed with old entries.
        /// </summary>
        public void LoadFile(string file)
        {
            connections.Clear();
            try {
                // The file must hold a JSON array of items; a file holding only null deserializes
                // to null and leaves the list empty.
                ListItem[] loaded = JsonConvert.DeserializeObject<ListItem[]>(File.ReadAllText(file));
                if (loaded != null)
                    connections.AddRange(loaded);
                // The current search text is applied, so loaded items are filtered at once.
                _UpdateRequestMatch(toolStripTextBoxSearch.Text);
            }
            catch (Exception ex) {
                // Errors are shown here and not rethrown, so a caller of LoadFile cannot tell that
                // loading failed.
                _ShowException(ex);
            }
        }

        private void contextMenuStripRaw_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// The components container holds the context menus; child controls are disposed by
        /// base.Dispose through the form's control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the search strip on top, the request list on the left, and on the
        /// right the request tabs above the response tabs and the status strip. Every text box
        /// shares contextMenuStripRaw. toolStripSearch is added after the Fill-docked
        /// splitContainer1 so it takes the top edge and the container fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.listBoxRequests = new ListBox();
            this.contextMenuStripList = new ContextMenuStrip(this.components);
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.loadToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.tabControlRequest = new TabControl();
            this.tabPageRequestRaw = new TabPage();
            this.textBoxRequestRaw = new RichTextBox();
            this.contextMenuStripRaw = new ContextMenuStrip(this.components);
            this.zawijajWierszeToolStripMenuItem = new ToolStripMenuItem();
            this.notepadToolStripMenuItem = new ToolStripMenuItem();
            this.searchToolStripMenuItem = new ToolStripMenuItem();
            this.tabPageRequestJson = new TabPage();
            this.textBoxRequestJson = new RichTextBox();
            this.tabPageRequestXML = new TabPage();
            this.textBoxRequestXML = new RichTextBox();
            this.tabControlResponse = new TabControl();
            this.tabPageResponseRaw = new TabPage();
            this.textBoxResponseRaw = new RichTextBox();
            this.tabPageResponseJSON = new TabPage();
            this.textBoxResponseJson = new RichTextBox();
            this.tabPageResponseXML = new TabPage();
            this.textBoxResponseXML = new RichTextBox();
            this.tabPageResponseStats = new TabPage();
            this.textBoxResponseStats = new RichTextBox();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabelResponse = new ToolStripStatusLabel();
            this.saveFileDialog = new SaveFileDialog();
            this.openFileDialog = new OpenFileDialog();
            this.toolStripSearch = new ToolStrip();
            this.toolStripLabelSearch = new ToolStripLabel();
            this.toolStripTextBoxSearch = new ToolStripTextBox();
            this.toolStripButtonClear = new ToolStripButton();
            this.panelRequestRaw = new Panel();
            this.panelRequestJson = new Panel();
            this.panelRequestXML = new Panel();
            this.panelResponseRaw = new Panel();
            this.panelResponseJson = new Panel();
            this.panelResponseXML = new Panel();
            this.panelResponseStats = new Panel();
            this.contextMenuStripList.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControlRequest.SuspendLayout();
            this.tabPageRequestRaw.SuspendLayout();
            this.contextMenuStripRaw.SuspendLayout();
            this.tabPageRequestJson.SuspendLayout();
            this.tabPageRequestXML.SuspendLayout();
            this.tabControlResponse.SuspendLayout();
            this.tabPageResponseRaw.SuspendLayout();
            this.tabPageResponseJSON.SuspendLayout();
            this.tabPageResponseXML.SuspendLayout();
            this.tabPageResponseStats.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.Dock = DockStyle.Top;
            this.toolStripSearch.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripSearch.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabelSearch,
            this.toolStripTextBoxSearch,
            this.toolStripButtonClear});
            this.toolStripSearch.Location = new Point(0, 0);
            this.toolStripSearch.Name = "toolStripSearch";
            this.toolStripSearch.Size = new Size(1132, 25);
            this.toolStripSearch.TabIndex = 2;
            // 
            // toolStripLabelSearch
            // 
            this.toolStripLabelSearch.Name = "toolStripLabelSearch";
            this.toolStripLabelSearch.Size = new Size(48, 22);
            this.toolStripLabelSearch.Text = "Szukaj:";
            // 
            // toolStripTextBoxSearch
            // 
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            this.toolStripTextBoxSearch.Size = new Size(250, 25);
            this.toolStripTextBoxSearch.TextChanged += new EventHandler(this.toolStripTextBoxSearchCharChange);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Size = new Size(47, 22);
            this.toolStripButtonClear.Text = "Wyczyść";
            this.toolStripButtonClear.Click += new EventHandler(this.toolStripButtonClearClick);
            // 
            // listBoxRequests
            // 
            this.listBoxRequests.ContextMenuStrip = this.contextMenuStripList;
            this.listBoxRequests.Dock = DockStyle.Fill;
            this.listBoxRequests.FormattingEnabled = true;
            this.listBoxRequests.Location = new Point(0, 0);
            this.listBoxRequests.Name = "listBoxRequests";
            this.listBoxRequests.ScrollAlwaysVisible = true;
            this.listBoxRequests.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxRequests.Size = new Size(377, 650);
            this.listBoxRequests.TabIndex = 0;
            this.listBoxRequests.SelectedIndexChanged += new EventHandler(this.listBoxRequests_SelectedIndexChanged);
            this.listBoxRequests.DragDrop += new DragEventHandler(this.listBoxRequests_DragDrop);
            this.listBoxRequests.DragEnter += new DragEventHandler(this.listBoxRequests_DragEnter);
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.toolStripSeparator1,
            this.loadToolStripMenuItem});
            this.contextMenuStripList.Name = "contextMenuStripList";
            this.contextMenuStripList.Size = new Size(188, 76);
            this.contextMenuStripList.Opening += new CancelEventHandler(this.contextMenuStripList_Opening);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "zapiszDoPlikuToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(187, 22);
            this.saveToolStripMenuItem.Text = "Zapisz do pliku";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "wyczyśćToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new Size(187, 22);
            this.clearToolStripMenuItem.Text = "Wyczyść";
            this.clearToolStripMenuItem.Click += new EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(184, 6);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "załadujPlikToolStripMenuItem";
            this.loadToolStripMenuItem.ShortcutKeys = Keys.O | Keys.Control;
            this.loadToolStripMenuItem.Size = new Size(187, 22);
            this.loadToolStripMenuItem.Text = "Załaduj plik...";
            this.loadToolStripMenuItem.Click += new EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.listBoxRequests);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(1132, 650);
            this.splitContainer1.SplitterDistance = 377;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tabControlRequest);
            this.splitContainer2.Panel2.Controls.Add(this.tabControlResponse);
            this.splitContainer2.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer2.Size = new Size(751, 650);
            this.splitContainer2.SplitterDistance = 320;
            this.splitContainer2.TabIndex = 0;
            // 
            // tabControlRequest
            // 
            this.tabControlRequest.Controls.Add(this.tabPageRequestRaw);
            this.tabControlRequest.Controls.Add(this.tabPageRequestJson);
            this.tabControlRequest.Controls.Add(this.tabPageRequestXML);
            this.tabControlRequest.Dock = DockStyle.Fill;
            this.tabControlRequest.Location = new Point(0, 0);
            this.tabControlRequest.Name = "tabControlRequest";
            this.tabControlRequest.SelectedIndex = 0;
            this.tabControlRequest.Size = new Size(749, 318);
            this.tabControlRequest.TabIndex = 0;
            // 
            // tabPageRequestRaw
            // 
            this.tabPageRequestRaw.Controls.Add(this.panelRequestRaw);
            this.tabPageRequestRaw.Name = "tabPageRequestRaw";
            this.tabPageRequestRaw.Padding = new Padding(3);
            this.tabPageRequestRaw.TabIndex = 0;
            this.tabPageRequestRaw.Text = "Raw";
            this.tabPageRequestRaw.UseVisualStyleBackColor = true;
            // 
            // panelRequestRaw
            // 
            this.panelRequestRaw.Controls.Add(this.textBoxRequestRaw);
            this.panelRequestRaw.Dock = DockStyle.Fill;
            this.panelRequestRaw.Padding = new Padding(8);
            this.panelRequestRaw.Location = new Point(3, 3);
            this.panelRequestRaw.Name = "panelRequestRaw";
            this.panelRequestRaw.Size = new Size(735, 286);
            this.panelRequestRaw.TabIndex = 1;
            // 
            // textBoxRequestRaw
            // 
            this.textBoxRequestRaw.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxRequestRaw.Dock = DockStyle.Fill;
            this.textBoxRequestRaw.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxRequestRaw.HideSelection = false;
            this.textBoxRequestRaw.Location = new Point(0, 0);
            this.textBoxRequestRaw.Multiline = true;
            this.textBoxRequestRaw.Name = "textBoxRequestRaw";
            this.textBoxRequestRaw.ReadOnly = true;
            this.textBoxRequestRaw.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxRequestRaw.TabIndex = 0;
            this.textBoxRequestRaw.WordWrap = false;
            // 
            // contextMenuStripRaw
            // 
            this.contextMenuStripRaw.Items.AddRange(new ToolStripItem[] {
            this.zawijajWierszeToolStripMenuItem,
            this.notepadToolStripMenuItem,
            this.searchToolStripMenuItem});
            this.contextMenuStripRaw.Name = "contextMenuStripRaw";
            this.contextMenuStripRaw.Size = new Size(153, 70);
            this.contextMenuStripRaw.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // zawijajWierszeToolStripMenuItem
            // 
            this.zawijajWierszeToolStripMenuItem.CheckOnClick = true;
            this.zawijajWierszeToolStripMenuItem.Name = "zawijajWierszeToolStripMenuItem";
            this.zawijajWierszeToolStripMenuItem.Size = new Size(152, 22);
            this.zawijajWierszeToolStripMenuItem.Text = "Zawijaj wiersze";
            this.zawijajWierszeToolStripMenuItem.Click += new EventHandler(this.zawijajWierszeToolStripMenuItem_Click);
            // 
            // notepadToolStripMenuItem
            // 
            this.notepadToolStripMenuItem.Name = "notatnikToolStripMenuItem";
            this.notepadToolStripMenuItem.Size = new Size(152, 22);
            this.notepadToolStripMenuItem.Text = "Notatnik";
            this.notepadToolStripMenuItem.Click += new EventHandler(this.notepadToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "szukajToolStripMenuItem";
            this.searchToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.searchToolStripMenuItem.Size = new Size(152, 22);
            this.searchToolStripMenuItem.Text = "Szukaj";
            this.searchToolStripMenuItem.Click += new EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // tabPageRequestJson
            // 
            this.tabPageRequestJson.Controls.Add(this.panelRequestJson);
            this.tabPageRequestJson.Name = "tabPageRequestJson";
            this.tabPageRequestJson.Padding = new Padding(3);
            this.tabPageRequestJson.TabIndex = 1;
            this.tabPageRequestJson.Text = "JSON";
            this.tabPageRequestJson.UseVisualStyleBackColor = true;
            this.tabPageRequestJson.Enter += new EventHandler(this.tabPageRequestJson_Enter);
            // 
            // panelRequestJson
            // 
            this.panelRequestJson.Controls.Add(this.textBoxRequestJson);
            this.panelRequestJson.Dock = DockStyle.Fill;
            this.panelRequestJson.Padding = new Padding(8);
            this.panelRequestJson.Location = new Point(3, 3);
            this.panelRequestJson.Name = "panelRequestJson";
            this.panelRequestJson.Size = new Size(735, 286);
            this.panelRequestJson.TabIndex = 2;
            // 
            // textBoxRequestJson
            // 
            this.textBoxRequestJson.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxRequestJson.Dock = DockStyle.Fill;
            this.textBoxRequestJson.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxRequestJson.HideSelection = false;
            this.textBoxRequestJson.Location = new Point(0, 0);
            this.textBoxRequestJson.Multiline = true;
            this.textBoxRequestJson.Name = "textBoxRequestJson";
            this.textBoxRequestJson.ReadOnly = true;
            this.textBoxRequestJson.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxRequestJson.TabIndex = 1;
            this.textBoxRequestJson.WordWrap = false;
            // 
            // tabPageRequestXML
            // 
            this.tabPageRequestXML.Controls.Add(this.panelRequestXML);
            this.tabPageRequestXML.Padding = new Padding(3);
            this.tabPageRequestXML.Name = "tabPageRequestXML";
            this.tabPageRequestXML.TabIndex = 2;
            this.tabPageRequestXML.Text = "XML";
            this.tabPageRequestXML.UseVisualStyleBackColor = true;
            this.tabPageRequestXML.Enter += new EventHandler(this.tabPageRequestXML_Enter);
            // 
            // panelRequestXML
            // 
            this.panelRequestXML.Controls.Add(this.textBoxRequestXML);
            this.panelRequestXML.Dock = DockStyle.Fill;
            this.panelRequestXML.Padding = new Padding(8);
            this.panelRequestXML.Location = new Point(3, 3);
            this.panelRequestXML.Name = "panelRequestXML";
            this.panelRequestXML.Size = new Size(735, 286);
            this.panelRequestXML.TabIndex = 2;
            // 
            // textBoxRequestXML
            // 
            this.textBoxRequestXML.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxRequestXML.Dock = DockStyle.Fill;
            this.textBoxRequestXML.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxRequestXML.HideSelection = false;
            this.textBoxRequestXML.Location = new Point(0, 0);
            this.textBoxRequestXML.Multiline = true;
            this.textBoxRequestXML.Name = "textBoxRequestXML";
            this.textBoxRequestXML.ReadOnly = true;
            this.textBoxRequestXML.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxRequestXML.TabIndex = 3;
            this.textBoxRequestXML.WordWrap = false;
            // 
            // tabControlResponse
            // 
            this.tabControlResponse.Controls.Add(this.tabPageResponseRaw);
            this.tabControlResponse.Controls.Add(this.tabPageResponseJSON);
            this.tabControlResponse.Controls.Add(this.tabPageResponseXML);
            this.tabControlResponse.Controls.Add(this.tabPageResponseStats);
            this.tabControlResponse.Dock = DockStyle.Fill;
            this.tabControlResponse.Location = new Point(0, 0);
            this.tabControlResponse.Name = "tabControlResponse";
            this.tabControlResponse.SelectedIndex = 0;
            this.tabControlResponse.Size = new Size(749, 302);
            this.tabControlResponse.TabIndex = 1;
            // 
            // tabPageResponseRaw
            // 
            this.tabPageResponseRaw.Controls.Add(this.panelResponseRaw);
            this.tabPageResponseRaw.Name = "tabPageResponseRaw";
            this.tabPageResponseRaw.Padding = new Padding(3);
            this.tabPageResponseRaw.TabIndex = 0;
            this.tabPageResponseRaw.Text = "Raw";
            this.tabPageResponseRaw.UseVisualStyleBackColor = true;
            // 
            // panelResponseRaw
            // 
            this.panelResponseRaw.Controls.Add(this.textBoxResponseRaw);
            this.panelResponseRaw.Dock = DockStyle.Fill;
            this.panelResponseRaw.Padding = new Padding(8);
            this.panelResponseRaw.Location = new Point(3, 3);
            this.panelResponseRaw.Name = "panelResponseRaw";
            this.panelResponseRaw.Size = new Size(735, 270);
            this.panelResponseRaw.TabIndex = 1;
            // 
            // textBoxResponseRaw
            // 
            this.textBoxResponseRaw.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxResponseRaw.Dock = DockStyle.Fill;
            this.textBoxResponseRaw.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxResponseRaw.HideSelection = false;
            this.textBoxResponseRaw.Location = new Point(0, 0);
            this.textBoxResponseRaw.Multiline = true;
            this.textBoxResponseRaw.Name = "textBoxResponseRaw";
            this.textBoxResponseRaw.ReadOnly = true;
            this.textBoxResponseRaw.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxResponseRaw.TabIndex = 0;
            this.textBoxResponseRaw.WordWrap = false;
            // 
            // tabPageResponseJSON
            // 
            this.tabPageResponseJSON.Controls.Add(this.panelResponseJson);
            this.tabPageResponseJSON.Name = "tabPageResponseJSON";
            this.tabPageResponseJSON.Padding = new Padding(3);
            this.tabPageResponseJSON.TabIndex = 1;
            this.tabPageResponseJSON.Text = "JSON";
            this.tabPageResponseJSON.UseVisualStyleBackColor = true;
            this.tabPageResponseJSON.Enter += new EventHandler(this.tabPageRequestJson_Enter);
            // 
            // panelResponseJson
            // 
            this.panelResponseJson.Controls.Add(this.textBoxResponseJson);
            this.panelResponseJson.Dock = DockStyle.Fill;
            this.panelResponseJson.Padding = new Padding(8);
            this.panelResponseJson.Location = new Point(3, 3);
            this.panelResponseJson.Name = "panelResponseJson";
            this.panelResponseJson.Size = new Size(735, 286);
            this.panelResponseJson.TabIndex = 2;
            // 
            // textBoxResponseJson
            // 
            this.textBoxResponseJson.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxResponseJson.Dock = DockStyle.Fill;
            this.textBoxResponseJson.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxResponseJson.HideSelection = false;
            this.textBoxResponseJson.Location = new Point(0, 0);
            this.textBoxResponseJson.Multiline = true;
            this.textBoxResponseJson.Name = "textBoxResponseJson";
            this.textBoxResponseJson.ReadOnly = true;
            this.textBoxResponseJson.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxResponseJson.TabIndex = 1;
            this.textBoxResponseJson.WordWrap = false;
            // 
            // tabPageResponseXML
            // 
            this.tabPageResponseXML.Controls.Add(this.panelResponseXML);
            this.tabPageResponseXML.Padding = new Padding(3);
            this.tabPageResponseXML.Name = "tabPageResponseXML";
            this.tabPageResponseXML.TabIndex = 2;
            this.tabPageResponseXML.Text = "XML";
            this.tabPageResponseXML.UseVisualStyleBackColor = true;
            this.tabPageResponseXML.Enter += new EventHandler(this.tabPageRequestXML_Enter);
            // 
            // panelResponseXML
            // 
            this.panelResponseXML.Controls.Add(this.textBoxResponseXML);
            this.panelResponseXML.Dock = DockStyle.Fill;
            this.panelResponseXML.Padding = new Padding(8);
            this.panelResponseXML.Location = new Point(3, 3);
            this.panelResponseXML.Name = "panelResponseXML";
            this.panelResponseXML.Size = new Size(735, 286);
            this.panelResponseXML.TabIndex = 2;
            // 
            // textBoxResponseXML
            // 
            this.textBoxResponseXML.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxResponseXML.Dock = DockStyle.Fill;
            this.textBoxResponseXML.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxResponseXML.HideSelection = false;
            this.textBoxResponseXML.Location = new Point(0, 0);
            this.textBoxResponseXML.Multiline = true;
            this.textBoxResponseXML.Name = "textBoxResponseXML";
            this.textBoxResponseXML.ReadOnly = true;
            this.textBoxResponseXML.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxResponseXML.TabIndex = 2;
            this.textBoxResponseXML.WordWrap = false;
            // 
            // tabPageResponseStats
            // 
            this.tabPageResponseStats.Controls.Add(this.panelResponseStats);
            this.tabPageResponseStats.Padding = new Padding(3);
            this.tabPageResponseStats.Name = "tabPageResponseStats";
            this.tabPageResponseStats.TabIndex = 3;
            this.tabPageResponseStats.Text = "Stats";
            this.tabPageResponseStats.UseVisualStyleBackColor = true;
            // 
            // panelResponseStats
            // 
            this.panelResponseStats.Controls.Add(this.textBoxResponseStats);
            this.panelResponseStats.Dock = DockStyle.Fill;
            this.panelResponseStats.Padding = new Padding(8);
            this.panelResponseStats.Location = new Point(3, 3);
            this.panelResponseStats.Name = "panelResponseStats";
            this.panelResponseStats.Size = new Size(735, 286);
            this.panelResponseStats.TabIndex = 2;
            // 
            // textBoxResponseStats
            // 
            this.textBoxResponseStats.ContextMenuStrip = this.contextMenuStripRaw;
            this.textBoxResponseStats.Dock = DockStyle.Fill;
            this.textBoxResponseStats.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.textBoxResponseStats.HideSelection = false;
            this.textBoxResponseStats.Location = new Point(0, 0);
            this.textBoxResponseStats.Multiline = true;
            this.textBoxResponseStats.Name = "textBoxResponseStats";
            this.textBoxResponseStats.ReadOnly = true;
            this.textBoxResponseStats.ScrollBars = RichTextBoxScrollBars.Both;
            this.textBoxResponseStats.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabelResponse});
            this.statusStrip1.Location = new Point(0, 302);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(749, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelResponse
            // 
            this.toolStripStatusLabelResponse.Name = "toolStripStatusLabelResponse";
            this.toolStripStatusLabelResponse.Size = new Size(0, 17);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Pliki JSON (*.json)|*.json";
            this.saveFileDialog.RestoreDirectory = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Pliki JSON (*.json)|*.json";
            this.openFileDialog.RestoreDirectory = true;
            // 
            // HttpDebugForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1132, 650);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripSearch);
            this.Name = "HttpDebugForm";
            this.Text = "Web Debugger";
            this.FormClosing += new FormClosingEventHandler(this.HttpDebuggerForm_FormClosing);
            this.Load += new EventHandler(this.HttpDebugForm_Load);
            this.contextMenuStripList.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControlRequest.ResumeLayout(false);
            this.tabPageRequestRaw.ResumeLayout(false);
            this.tabPageRequestRaw.PerformLayout();
            this.contextMenuStripRaw.ResumeLayout(false);
            this.tabPageRequestJson.ResumeLayout(false);
            this.tabPageRequestJson.PerformLayout();
            this.tabPageRequestXML.ResumeLayout(false);
            this.tabPageRequestXML.PerformLayout();
            this.tabControlResponse.ResumeLayout(false);
            this.tabPageResponseRaw.ResumeLayout(false);
            this.tabPageResponseRaw.PerformLayout();
            this.tabPageResponseJSON.ResumeLayout(false);
            this.tabPageResponseJSON.PerformLayout();
            this.tabPageResponseXML.ResumeLayout(false);
            this.tabPageResponseXML.PerformLayout();
            this.tabPageResponseStats.ResumeLayout(false);
            this.tabPageResponseStats.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
