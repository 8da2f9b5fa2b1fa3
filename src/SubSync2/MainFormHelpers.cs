using Broker.BrokerTypes;
using SOLVONIX;
using System;
using System.IO;

namespace SubSync2
{
    /// <summary>
    /// Upload states of a sales document in the order relations: to the shop, or by e-mail with the
    /// file removed later.
    /// </summary>
    internal enum OrderStatus
    {
        UPLOAD,
        UPLOAD_AND_DELETE_AFTER_DAYS
    }

    internal static class OrderStatusExtensions
    {
        /// <summary>
        /// The code the relation's status column holds.
        /// </summary>
        internal static string ToCodeString(this OrderStatus status) => status.ToString();
    }

    internal static class QueryHelper
    {
        /// <summary>
        /// A number from a query value or a result's extra data; 0 when it is empty or not a number.
        /// </summary>
        internal static long ToInt64(object value)
        {
            return value != null && long.TryParse(value.ToString(), out long result) ? result : 0L;
        }
    }

    internal static class WindowsFileHelpers
    {
        /// <summary>
        /// The ERP connection the PDFs are printed with; the main window sets it.
        /// </summary>
        internal static Func<Sfera> SferaProvider;

        /// <summary>
        /// Prints the sales document of the relation to a PDF with the ERP's print template. False
        /// when the ERP gives no file.
        /// </summary>
        internal static bool CreatePdfWithMacroFromSzablonWydruku(FeedbackHandler.OrderInvoice item, ref OrderInvoice uploadedOrder)
        {
            string filePath = SferaProvider().GenerujPdf(item.relation);
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            uploadedOrder = new OrderInvoice
            {
                order_id = item.remote_id,
                sub_id = item.sub_id,
                filePath = filePath
            };
            return true;
        }
    }
}

namespace SubSync2.BLL.Helpers
{
    /// <summary>
    /// Returns being processed by the caller; the return scheduler does not run inside such a run.
    /// </summary>
    internal sealed class OrderReturnContext
    {
    }

    /// <summary>
    /// Texts of the window by key, from the program's resources; a key with no text is shown as is.
    /// </summary>
    internal static class LanguageHelper
    {
        internal static string GetString(string key)
        {
            return SubSync2.Properties.Resources.ResourceManager.GetString(key.Trim(), SubSync2.Properties.Resources.Culture) ?? key.Trim();
        }
    }
}

namespace SubSync2
{
    /// <summary>
    /// The interpolated-string builder of newer frameworks, with the members the code calls. It
    /// stands outside System.Runtime.CompilerServices so that the compiler keeps its own way of
    /// building the other interpolated strings.
    /// </summary>
    internal ref struct DefaultInterpolatedStringHandler
    {
        private System.Text.StringBuilder builder;

        public DefaultInterpolatedStringHandler(int literalLength, int formattedCount)
        {
            builder = new System.Text.StringBuilder(literalLength + formattedCount * 11);
        }

        public void AppendLiteral(string value) => builder.Append(value);

        public void AppendFormatted(IFormattable value, string format) => builder.Append(value?.ToString(format, null));

        public string ToStringAndClear()
        {
            string result = builder.ToString();
            builder = null;
            return result;
        }
    }
}

namespace System.Threading.Tasks
{
    internal static class TaskCompatExtensions
    {
        /// <summary>
        /// Ends the wait when the token is cancelled, while the task itself runs on.
        /// </summary>
        internal static async Task<T> WaitAsync<T>(this Task<T> task, CancellationToken cancellationToken)
        {
            TaskCompletionSource<bool> cancelled = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(() => cancelled.TrySetResult(true)))
            {
                if (await Task.WhenAny(task, cancelled.Task).ConfigureAwait(false) != task)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
            return await task.ConfigureAwait(false);
        }
    }
}

namespace System.Threading
{
    internal static class CancellationTokenSourceCompatExtensions
    {
        /// <summary>
        /// Cancels on a worker, so the callbacks do not run on the caller's thread.
        /// </summary>
        internal static Tasks.Task CancelAsync(this CancellationTokenSource source) => Tasks.Task.Run(source.Cancel);
    }
}
