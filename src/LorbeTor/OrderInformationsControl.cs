using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Net;
using Broker.BrokerTypes;

namespace LorbeTor
{
    public partial class OrderInformationsControl : UserControl
    {
        /// <summary>
        /// Import-side data displayed with an order; each null or empty member makes BuildOrderHtml
        /// skip its line. RelatedDocuments starts as an empty list, so it can be enumerated without
        /// a null check unless a caller assigns null.
        /// </summary>
        public class OrderDetails
        {
            public DateTime? ImportedDate { get; set; }
            public List<RelatedDocument> RelatedDocuments { get; set; } = new List<RelatedDocument>();
            public String KSeF_ID { get; set; }
            public bool? status_uploaded { get; set; }
            public bool? document_uploaded { get; set; }
            public bool? email_sent_processed { get; set; }
            public bool? commitment_status { get; set; }
            public string document_type { get; set; }

            public class RelatedDocument
            {
                public string document_type { get; set; }
                public string document_number { get; set; }
                public long document_id { get; set; }
                public DateTime document_date { get; set; }

                public event EventHandler<RelatedDocument> RelatedDocumentClicked;

                /// <summary>
                /// Raises the event with the document as both sender and argument, and does nothing
                /// when nobody is subscribed.
                /// </summary>
                public void OnRelatedDocumentClicked()
                {
                    if (HasRelatedDocumentClickedSubscribers())
                    {
                        RelatedDocumentClicked(this, this);
                    }
                }

                public bool HasRelatedDocumentClickedSubscribers()
                {
                    return RelatedDocumentClicked != null;
                }
            }
        }
        
        /// <summary>
        /// Both fields keep the arguments of the last LoadOrder. The Navigating handler reads
        /// orderDetails to map a clicked document id back to its object; Clear does not reset them.
        /// </summary>
        private Order order;
        private OrderDetails orderDetails;

        public OrderInformationsControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// orderDetails may be null, in which case the import, imported-date and related-document
        /// parts are omitted. Must run on the UI thread, since it sets DocumentText directly,
        /// unlike ShowLoader.
        /// </summary>
        public void LoadOrder(Order order, OrderDetails orderDetails)
        {
            this.order = order;
            this.orderDetails = orderDetails;
            String html = this.BuildOrderHtml(order, orderDetails);
            this.webBrowser1.DocumentText = html.ToString();
        }

        /// <summary>
        /// The exception message is HTML-encoded so text containing characters such as &lt; or
        /// &amp; displays literally instead of being parsed as markup.
        /// </summary>
        public void ShowError(Exception e)
        {
            System.Text.StringBuilder htmlBuilder = new System.Text.StringBuilder();
            htmlBuilder.Append(@"<!doctype html>");
            htmlBuilder.Append(@"<html><head><style>");
            htmlBuilder.Append(@"body { font-family: 'Segoe UI', Helvetica, arial, sans-serif; font-size: 12px; } ");
            htmlBuilder.Append(@"h1 { font-size: 16px; } ");
            htmlBuilder.Append(@"</style></head><body>");
            htmlBuilder.Append(@"<h1>Wystąpił błąd podczas pobierania informacji o zamówieniu</h1>");
            htmlBuilder.Append(@"<p>" + WebUtility.HtmlEncode(e.Message) + "</p>");
            htmlBuilder.Append(@"</body></html>");
            this.webBrowser1.DocumentText = htmlBuilder.ToString();
        }

        public void Clear()
        {
            this.webBrowser1.DocumentText = "";
        }
        
        /// <summary>
        /// The page is built on the calling thread and only the DocumentText assignment is
        /// marshalled with Invoke, which blocks until the UI thread runs it. This requires the
        /// control's handle to exist. sub_id is encoded; the numeric id is inserted as is.
        /// </summary>
        public void ShowLoader(OrderListItem orderListItem)
        {
            System.Text.StringBuilder htmlBuilder = new System.Text.StringBuilder();
            htmlBuilder.Append(@"<!doctype html>");
            htmlBuilder.Append(@"<html><head><style>");
            htmlBuilder.Append(@"body { background-color: #F9F9F9; font-family: 'Segoe UI', Helvetica, arial, sans-serif; font-size: 12px; } ");
            htmlBuilder.Append(@"h1 { font-size: 16px; } ");
            htmlBuilder.Append(@"</style></head><body>");
            htmlBuilder.Append(@"<h1>Wczytywanie zamówienia</h1>");
            if (!string.IsNullOrEmpty(orderListItem.sub_id))
            {
                htmlBuilder.Append($@"<p>Zamówienie {WebUtility.HtmlEncode(orderListItem.sub_id)} ({orderListItem.id})</p>");
            }
            else
            {
                htmlBuilder.Append($@"<p>Zamówienie {orderListItem.id}</p>");
            }
            htmlBuilder.Append(@"</body></html>");

            this.Invoke(new Action(() => {
                this.webBrowser1.DocumentText = htmlBuilder.ToString();
            }));
        }

        private string BuildOrderHtml(Order order, OrderDetails orderDetails)
        {
            // The null-conditional yields null when ExtendedProperties is null, and the as-cast
            // yields null when the stored value is not a string.
            String orderUrl = order.ExtendedProperties?.FirstOrDefault(c => c.Key == "order_url").Value as String;
            // Only absolute http or https URLs survive. For example, a relative "orders/5" or a
            // javascript: value is dropped, so the heading is not a link. Kept links are opened
            // externally by the Navigating handler.
            if (!String.IsNullOrEmpty(orderUrl)
                && !(Uri.TryCreate(orderUrl, UriKind.Absolute, out var orderUri)
                     && (orderUri.Scheme == Uri.UriSchemeHttp || orderUri.Scheme == Uri.UriSchemeHttps)))
            {
                orderUrl = null;
            }

            StringBuilder html = new StringBuilder();
            html.Append(@"<!doctype html>");
            html.Append(@"<html><head><style>");
            html.Append(@"body { font-family: 'Segoe UI', Helvetica, arial, sans-serif; font-size: 12px; } ");
            html.Append(@"table { width: 100%; border-collapse: collapse; } ");
            html.Append(@"thead th { background-color: #f0f0f0; padding: 6px; text-align: left; border-bottom: 2px solid #d0d0d0; font-weight: 600; } ");
            html.Append(@"tbody td { padding: 6px; border-bottom: 1px solid #e8e8e8; } ");
            html.Append(@"tbody tr:nth-child(even) { background-color: #f9f9f9; } ");
            html.Append(@"tbody tr:hover { background-color: #f0f0f0; } ");
            html.Append(@"h1 { font-size: 16px; } ");
            html.Append(@"h2 { font-size: 13px; } ");
            html.Append(@"h1, h2, p { margin: 6px 0; } ");
            html.Append(@"h1, h2 { padding-top: 10px; } ");
            html.Append(@"ul { margin-top: 0; padding-top: 0; } ");
            html.Append(@"td.Shipping span { background-color: #808080; color: #fff; font-size: 9px; padding: 3px 4px; display: inline-block; border-radius: 2px; text-transform: uppercase; } ");
            html.Append(@".c { text-align: center; }");
            html.Append(@"</style></head><body>");
            html.Append(@"<h1>Zamówienie ");
            // The opening and closing anchor tags test the same condition, so the heading markup
            // stays balanced.
            if (!String.IsNullOrEmpty(orderUrl))
            {
                html.Append(@"<a href=""" + WebUtility.HtmlEncode(orderUrl) + @""">");
            }
            // With a sub_id the heading reads, for example, "A-12 (345)" for sub_id A-12 and id
            // 345; otherwise only the id is shown.
            if (!String.IsNullOrWhiteSpace(order.sub_id))
            {
                html.Append($@"{WebUtility.HtmlEncode(order.sub_id)} <span>({order.id})</span>");
            }
            else
            {
                html.Append($@"{order.id}");
            }
            if (!String.IsNullOrEmpty(orderUrl))
            {
                html.Append(@"</a>");
            }
            html.Append(@"</h1>");

            // Keys are fixed, distinct labels, so Add never meets a duplicate. They are written
            // into the page unencoded.
            Dictionary<string, DateTime> dates = new Dictionary<string, DateTime>();
            dates.Add("Data utworzenia", order.date);

            if (orderDetails != null)
            {
                if (orderDetails.ImportedDate.HasValue)
                {
                    dates.Add("Data zaimportowania", orderDetails.ImportedDate.Value);
                }
            }

            if (order.payment_date.HasValue)
            {
                dates.Add("Data płatności", order.payment_date.Value);
            }

            // Always true, because the creation date is added unconditionally above.
            if (dates.Any())
            {
                html.Append(@"<ul>");

                foreach (var date in dates)
                {
                    // Dates are shown to the minute on a 24-hour clock; seconds are dropped.
                    html.Append(@"<li><b>" + date.Key + @":</b> " + date.Value.ToString("yyyy-MM-dd HH:mm") + @"</li>");
                }

                html.Append(@"</ul>");
            }

            if (orderDetails != null && orderDetails.RelatedDocuments.Any())
            {
                html.Append(@"<h2>Powiązane dokumenty</h2>");
                html.Append(@"<ul>");
                foreach (var relatedDoc in orderDetails.RelatedDocuments)
                {
                    html.Append(@"<li>");
                    if (relatedDoc.HasRelatedDocumentClickedSubscribers())
                    {
                        // The link carries only the numeric document_id, which needs no encoding
                        // and is parsed back in webBrowser1_Navigating. Without subscribers the
                        // number is plain text.
                        html.Append($@"<a href=""intgr://RelatedDocumentClicked_{relatedDoc.document_id}"">");
                    }
                    html.Append(WebUtility.HtmlEncode(relatedDoc.document_number ?? ""));
                    if (relatedDoc.HasRelatedDocumentClickedSubscribers())
                    {
                        html.Append(@"</a> ");
                    }
                    html.Append(@"</li>");
                }
                html.Append(@"</ul>");
            }

            // Both texts are built before the layout is chosen; only the payer block includes the
            // NIP line.
            string payerText = BuildCustomerText(order.CustomerPayment, true, order);
            string shippingText = BuildCustomerText(order.CustomerShipping, false, order);

            // object.Equals is true when both customers are null, when they are the same
            // reference, or when Customer's own Equals reports a match. The combined section then
            // shows the payer text, which is the "Brak danych" placeholder if both are null.
            if (object.Equals(order.CustomerPayment, order.CustomerShipping))
            {
                html.Append(@"<h2>Płatnik i odbiorca</h2>");
                html.Append(@"<p>");
                html.Append(payerText);
                html.Append(@"</p>");
            }
            else
            {
                // Comparing with false skips both null and empty customers, so in the separate
                // layout a missing party produces no section at all.
                if (order.CustomerPayment?.IsEmpty() == false)
                {
                    html.Append(@"<h2>Płatnik</h2>");
                    html.Append(@"<p>");
                    html.Append(payerText);
                    html.Append(@"</p>");
                }

                if (order.CustomerShipping?.IsEmpty() == false)
                {
                    html.Append(@"<h2>Odbiorca</h2>");
                    html.Append(@"<p>");
                    html.Append(shippingText);
                    html.Append(@"</p>");
                }
            }

            html.Append(@"<h2>Pozycje zamówienia</h2>");

            html.Append(@"<table>");
            html.Append(@"<thead><tr><th>Symbol</th><th>Nazwa</th><th>Ilość</th><th>Cena</th><th>VAT</th><th>Wartość</th></tr></thead>");
            html.Append(@"<tbody>");

            // Each position becomes one row. The :F format writes the enum member's name as the
            // cell class, so shipping rows get class Shipping, which the td.Shipping span style
            // turns into a badge.
            foreach (var position in order.Positions)
            {
                html.Append(@"<tr>");
                html.Append($@"<td class=""{position.type:F}"">");
                if (position.type == OrderPosition.PositionType.Shipping)
                {
                    html.Append(@"<span>Dostawa</span>");
                }
                else
                {
                    html.Append(WebUtility.HtmlEncode(position.symbol) ?? "");
                }
                html.Append(@"</td>");
                html.Append(@"<td>");
                html.Append(WebUtility.HtmlEncode(position.name) ?? "");
                // Notes are shown only when they differ from the name ignoring case, so a note
                // that merely repeats the name is not printed twice.
                if (!String.IsNullOrWhiteSpace(position.notes) && String.Compare(position.name, position.notes, ignoreCase: true) != 0)
                {
                    html.Append(@"<br />" + @"<i>" + WebUtility.HtmlEncode(position.notes) + @"</i>");
                }
                // The order's single tracking number is attached to every shipping row.
                if (position.type == OrderPosition.PositionType.Shipping && !String.IsNullOrEmpty(order.tracking_number))
                {
                    html.Append(@"<br />Numer przesyłki: " + WebUtility.HtmlEncode(order.tracking_number));
                }

                html.Append(@"</td>");
                html.Append($@"<td class=""c"">{position.quantity}</td>");
                // Prices use the gross unit price with N2 in the current culture. The line value
                // is price_gross times quantity, e.g. 12.50 × 3 gives 37.50 followed by the
                // encoded currency.
                html.Append(@"<td class=""c"">" + position.Price.price_gross.ToString("N2") + " " + WebUtility.HtmlEncode(order.currency) + @"</td>");
                html.Append($@"<td class=""c"">{position.Price.vat_rate} %</td>");
                html.Append(@"<td class=""c"">" + (position.Price.price_gross * position.quantity).ToString("N2") + " " + WebUtility.HtmlEncode(order.currency) + @"</td>");
                html.Append(@"</tr>");
            }

            html.Append(@"</tbody>");
            html.Append(@"</table>");

            // With a null total_discount the lifted comparison is false, so .Value below is only
            // read when a value exists.
            if (order.total_discount > 0)
            {
                html.Append(@"<p><b>Łączna wartość rabatów:</b> " + order.total_discount.Value.ToString("N2") + " " + WebUtility.HtmlEncode(order.currency) + "</p>");
            }

            if (!string.IsNullOrEmpty(order.notes) || !string.IsNullOrEmpty(order.shop_notes))
            {
                html.Append(@"<h2>Uwagi do zamówienia</h2>");

                if (!string.IsNullOrEmpty(order.notes))
                {
                    // Encoding happens before newlines become <br />, so the inserted tags are not
                    // escaped.
                    html.Append(@"<p><b>Klient:</b> " + WebUtility.HtmlEncode(order.notes).Replace("\n", @"<br />") + "</p>");
                }

                if (!string.IsNullOrEmpty(order.shop_notes))
                {
                    html.Append(@"<p><b>Obsługa sklepu:</b> " + WebUtility.HtmlEncode(order.shop_notes).Replace("\n", @"<br />") + "</p>");
                }
            }

            // The list may end up empty when none of the optional import fields is set; only the
            // heading is then visible.
            if (orderDetails != null)
            {
                html.Append(@"<h2>Szczegóły importu</h2>");

                html.Append(@"<ul>");

                if (!string.IsNullOrWhiteSpace(orderDetails.KSeF_ID))
                {
                    html.Append(@"<li><b>ID w KSeF:</b> " + WebUtility.HtmlEncode(orderDetails.KSeF_ID) + "</li>");
                }

                if (orderDetails.status_uploaded.HasValue)
                {
                    html.Append(@"<li><b>Status wysłany do sklepu:</b> " + (orderDetails.status_uploaded.Value ? "Przesłano" : "Nie przesłano") + "</li>");
                }

                if (orderDetails.document_uploaded.HasValue)
                {
                    html.Append(@"<li><b>Dokument wysłany do sklepu:</b> " + (orderDetails.document_uploaded.Value ? "Przesłano" : "Nie przesłano") + "</li>");
                }

                if (orderDetails.email_sent_processed.HasValue)
                {
                    html.Append(@"<li><b>Wysłano e-mail:</b> " + (orderDetails.email_sent_processed.Value ? "Tak" : "Nie") + "</li>");
                }

                if (!String.IsNullOrEmpty(orderDetails.document_type))
                {
                    html.Append(@"<li><b>Preferowany dokument:</b> " + WebUtility.HtmlEncode(orderDetails.document_type) + "</li>");
                }

                html.Append(@"</ul>");
            }

            html.Append(@"</body></html>");

            return html.ToString();
        }

        private void OrderInformationsControl_Load(object sender, EventArgs e)
        {

        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            var url = e.Url?.ToString() ?? "";
            if (url.StartsWith("intgr://"))
            {
                e.Cancel = true;
                var relAction = url.Substring("intgr://".Length);
                const string RELATED_DOCUMENT_CLICKED_ACTION = "RelatedDocumentClicked_";
                if (relAction.StartsWith(RELATED_DOCUMENT_CLICKED_ACTION, StringComparison.OrdinalIgnoreCase))
                {
                    var documentIdText = relAction.Substring(RELATED_DOCUMENT_CLICKED_ACTION.Length).Trim('/');
                    // Non-numeric or overflowing ids fail TryParse and are ignored.
                    if (long.TryParse(documentIdText, out var documentId))
                    {
                        // Ids link only when orderDetails was non-null at build time. With
                        // duplicate ids, the first matching document is the one raised.
                        var userActionTargetDocument = orderDetails.RelatedDocuments.FirstOrDefault(d => d.document_id == documentId);
                        if (userActionTargetDocument != null)
                        {
                            userActionTargetDocument.OnRelatedDocumentClicked();
                        }
                    }
                }

            }
            // Web links, such as the order_url heading, are cancelled inside the control and
            // handed to the shell, which opens them in the system's default browser.
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                e.Cancel = true;
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
        }

        /// <summary>
        /// Returns an HTML fragment of the customer's non-empty fields joined with ", ", or an
        /// italic placeholder for a null or empty customer. The name pair is used only when both
        /// first and last names are set. order is used only for the mail subject.
        /// </summary>
        private static string BuildCustomerText(Customer customer, bool showNip, Order order)
        {
            if (customer is null || customer.IsEmpty())
            {
                return "<i>Brak danych</i>";
            }

            List<string> customerData = new List<string>();
            if (!string.IsNullOrWhiteSpace(customer.name))
            {
                customerData.Add(WebUtility.HtmlEncode(customer.name) ?? "");
            }
            if (showNip && !String.IsNullOrWhiteSpace(customer.vat_id))
            {
                customerData.Add(@"NIP: " + WebUtility.HtmlEncode(customer.vat_id));
            }
            if (!String.IsNullOrEmpty(customer.first_name) && !String.IsNullOrEmpty(customer.last_name))
            {
                customerData.Add(WebUtility.HtmlEncode(customer.first_name) + @" " + WebUtility.HtmlEncode(customer.last_name));
            }
            if (!String.IsNullOrEmpty(customer.email))
            {
                // The subject prefers sub_id over id and is percent-encoded for the mailto URL.
                // For example, "Zamówienie 345" has its space and non-ASCII letter escaped.
                string subject = $"Zamówienie {order.id}";
                if (!String.IsNullOrEmpty(order.sub_id))
                {
                    subject = "Zamówienie " + order.sub_id;
                }
                customerData.Add(@"<a href=""mailto:" + WebUtility.HtmlEncode(customer.email) + @"?subject=" + Uri.EscapeDataString(subject) + @""">" + WebUtility.HtmlEncode(customer.email) + @"</a>");
            }
            if (!String.IsNullOrEmpty(customer.phone))
            {
                customerData.Add(@"tel. " + WebUtility.HtmlEncode(customer.phone));
            }

            // The address line is always appended and starts with <br />, so it begins a new line
            // after the preceding ", ". Empty parts leave adjacent separators.
            customerData.Add(@"<br />" + WebUtility.HtmlEncode(customer.address) + @", " + WebUtility.HtmlEncode(customer.postcode) + ", " + WebUtility.HtmlEncode(customer.city) + ", " + WebUtility.HtmlEncode(customer.country_iso_code));

            return string.Join(", ", customerData);
        }
    }
}
