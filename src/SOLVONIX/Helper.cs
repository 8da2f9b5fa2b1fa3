using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SOLVONIX
{
    /// <summary>
    /// Shared helpers of the program: message boxes, value checks, paging, processes and windows.
    /// </summary>
    public static class Helper
    {
        public enum ExitAppReason { UserClosed, UnhandledError }

        public static DialogResult MessageBox(IWin32Window owner, string text, string caption = null, MessageBoxIcon icon = MessageBoxIcon.Asterisk, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            if (caption == null)
                caption = (owner as Control)?.Text ?? string.Empty;
            return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult ErrorBox(IWin32Window owner, Exception e)
        {
            return MessageBox(owner, e.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK);
        }

        public static int GetPagesCount(int count, int pageSize)
        {
            return pageSize <= 0 ? 0 : (count + pageSize - 1) / pageSize;
        }

        /// <summary>
        /// A database value counts as missing when it is null or DBNull.
        /// </summary>
        public static bool IsNull(object value) => value == null || value is DBNull;

        public static bool IsNullOrEmpty(object value) => IsNull(value) || value.ToString().Length == 0;

        public static object Coalesce(object value, object defaultValue) => IsNull(value) ? defaultValue : value;

        /// <summary>
        /// Decimal point and no grouping, as SQL text expects.
        /// </summary>
        public static string DecimalToString(decimal value) => value.ToString(CultureInfo.InvariantCulture);

        private static readonly Random random = new Random();

        public static string CreateRandomString(int length)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            lock (random)
                return new string(Enumerable.Range(0, length).Select(_ => chars[random.Next(chars.Length)]).ToArray());
        }

        public static bool IsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }

        public static bool ValidateEmail(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        public static bool ValidatePhone(string phone)
        {
            if (string.IsNullOrWhiteSpace(phone)) return false;
            string digits = new string(phone.Where(char.IsDigit).ToArray());
            return digits.Length >= 7 && Regex.IsMatch(phone.Trim(), @"^\+?[\d\s\-\(\)]+$");
        }

        /// <summary>
        /// Polish NIP: ten digits (dashes, spaces and a PL prefix ignored) with the weighted check digit.
        /// </summary>
        public static bool ValidateNIP(string nip)
        {
            if (string.IsNullOrWhiteSpace(nip)) return false;
            string digits = Regex.Replace(nip.Trim().ToUpperInvariant(), @"^PL|[\s\-]", "");
            if (digits.Length != 10 || !digits.All(char.IsDigit)) return false;
            int[] weights = { 6, 5, 7, 2, 3, 4, 5, 6, 7 };
            int sum = weights.Select((w, i) => w * (digits[i] - '0')).Sum();
            return sum % 11 == digits[9] - '0';
        }

        /// <summary>
        /// Removes control characters (other than tab and line breaks) from every public writable
        /// string property of the object.
        /// </summary>
        public static void RemoveControlCharactersFromObject(object obj)
        {
            if (obj == null) return;
            foreach (var p in obj.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                if (p.GetValue(obj) is string s)
                    p.SetValue(obj, new string(s.Where(c => !char.IsControl(c) || c == '\t' || c == '\r' || c == '\n').ToArray()));
            }
        }

        /// <summary>
        /// Strips from every string property and field the characters that Windows-1250 cannot
        /// hold, and returns the removed characters.
        /// </summary>
        public static IEnumerable<string> SantinizeAllText_Win1250(object obj)
        {
            var removed = new List<string>();
            if (obj == null) return removed;
            Encoding win1250 = Encoding.GetEncoding(1250, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
            string Clean(string s)
            {
                var sb = new StringBuilder(s.Length);
                foreach (char c in s)
                {
                    try { win1250.GetBytes(new[] { c }); sb.Append(c); }
                    catch (EncoderFallbackException) { removed.Add(c.ToString()); }
                }
                return sb.ToString();
            }
            foreach (var p in obj.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
                if (p.GetValue(obj) is string s) p.SetValue(obj, Clean(s));
            foreach (var f in obj.GetType().GetFields().Where(f => f.FieldType == typeof(string) && !f.IsInitOnly && !f.IsLiteral))
                if (f.GetValue(obj) is string s) f.SetValue(obj, Clean(s));
            return removed.Distinct().ToList();
        }

        public static string GetAssemblyDir() => EventLog.GetAssemblyDir();

        public static bool PathEquals(string a, string b)
        {
            if (a == null || b == null) return a == b;
            string Norm(string p) => Path.GetFullPath(p).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(Norm(a), Norm(b), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Starts a program with the arguments and, when asked, waits for it to end.
        /// </summary>
        public static int PsExec(string fileName, string arguments, bool wait)
        {
            var psi = new System.Diagnostics.ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true };
            using (var process = System.Diagnostics.Process.Start(psi))
            {
                if (!wait || process == null) return 0;
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public static void ExitApp(ExitAppReason reason)
        {
            EventLog.Write("Zamknięcie programu: " + reason, reason == ExitAppReason.UnhandledError ? EventLog.EventType.Error : EventLog.EventType.Information);
            Application.Exit();
            Environment.Exit(reason == ExitAppReason.UnhandledError ? 1 : 0);
        }

        /// <summary>
        /// POSTs to the address and reads the JSON answer (base64-wrapped when asked). A failure
        /// gives default(T) and the message in error.
        /// </summary>
        public static T POSTWithResults<T>(string url, out string error, bool b64response = false)
        {
            error = null;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    string response = client.UploadString(url, "POST", string.Empty);
                    if (b64response)
                        response = Encoding.UTF8.GetString(Convert.FromBase64String(response));
                    return JsonConvert.DeserializeObject<T>(response);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return default(T);
            }
        }

        /// <summary>
        /// Null when the power capabilities cannot be read (not on Windows).
        /// </summary>
        public static bool? CanComputerSleep()
        {
            try
            {
                if (!GetPwrCapabilities(out SYSTEM_POWER_CAPABILITIES caps)) return null;
                return caps.SystemS1 || caps.SystemS2 || caps.SystemS3 || caps.SystemS4;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return null;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEM_POWER_CAPABILITIES
        {
            [MarshalAs(UnmanagedType.U1)] public bool PowerButtonPresent;
            [MarshalAs(UnmanagedType.U1)] public bool SleepButtonPresent;
            [MarshalAs(UnmanagedType.U1)] public bool LidPresent;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS1;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS2;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS3;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS4;
            [MarshalAs(UnmanagedType.U1)] public bool SystemS5;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] rest;
        }

        [DllImport("powrprof.dll", SetLastError = true)]
        private static extern bool GetPwrCapabilities(out SYSTEM_POWER_CAPABILITIES caps);

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);

        public static string GetWindowClassName(IntPtr hWnd)
        {
            var sb = new StringBuilder(256);
            GetClassName(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        public static IEnumerable<IntPtr> GetAllWindows()
        {
            var windows = new List<IntPtr>();
            EnumWindows((h, _) => { windows.Add(h); return true; }, IntPtr.Zero);
            return windows;
        }
    }
}
