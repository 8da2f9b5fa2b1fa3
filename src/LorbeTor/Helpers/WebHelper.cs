/*
 * Opens a URL in the default browser through the shell, optionally with fixed UTM query
 * parameters, and swallows any failure to start it.
 */
using System.Diagnostics;
using System.Linq;

namespace LorbeTor.Helpers
{
    public class WebHelper
    {
        public static void OpenUrlInBrowser(string url, bool utm_tracking = true)
        {
            string u = url;

            if (utm_tracking)
            {
                // Chooses the separator: "page?a=1" gets "&utm_source=..." appended, while "page"
                // gets "?utm_source=...".
                if (u.Contains('?'))
                {
                    u += "&utm_source=program&utm_medium=program&utm_campaign=program&utm_id=program";
                }
                else
                {
                    u += "?utm_source=program&utm_medium=program&utm_campaign=program&utm_id=program";
                }
            }

            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = u,
                    UseShellExecute = true
                });
            }
            catch
            {

            }
        }
    }
}
