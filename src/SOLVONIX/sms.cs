/*
 * Sends SMS messages through the SMSApi client, decrypts IV-prefixed Rijndael data, writes
 * characters above 255 as numeric entities, pairs ids with text, and loads plugin classes from
 * DLLs so their methods can be called by name through reflection. The SMS path reads its
 * credentials and switches from Settings, may send to a fixed test receiver instead, checks its
 * inputs, logs, sends, and returns the points reported in the first response entry. Plugins are
 * found once, the first time the extension list is used, and that list is then cached. A call by
 * name runs every matching public method of every loaded extension type, in load order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using App.Resources2;

namespace SOLVONIX
{
    /// <summary>
    /// Klasa do obsługiwania wysyłki wiadomości SMS za pomocą SmsApi.
    /// </summary>
    public class SmsApiHelper
    {
        /// <summary>
        /// Read once, when the class is first used, and attached to every send as the partner id.
        /// </summary>
        private static string PartnerId = StringTable.SmsPartnerId();

        /// <summary>
        /// Wysyła zadaną wiadomość SMS na wskazany numer za pomocą systemu SmsApi.
        /// Login, hasło, nadawca i włączenie wysyłki są pobierane z ustawień.
        /// Wskazany numer odbiorcy może być zmieniony na stały (np. do testów).
        /// Wiadomości są logowane.
        /// </summary>
        /// <param name="receiver">Numer komórkowy odbiorcy.</param>
        /// <param name="message">Treść wiadomości.</param>
        public static void SendMessage(string receiver, string message)
        {
            // Convenience overload that takes all settings from Settings and discards the points
            // value returned by the full overload; test-mode rerouting stays active because
            // overrideTestMode keeps its default false.
            SendMessage(receiver, message, Settings.GetString(StringTable.SmsLoginKey()), Settings.GetStringMasked(StringTable.SmsPasswordKey()), Settings.GetString(StringTable.SmsSenderKey()), Settings.GetBool(StringTable.SmsEnabledKey()));
        }

        /// <summary>
        /// Returns the points charged, or 0 when the response has no entries. Throws
        /// ArgumentException for a disabled switch or any null or empty argument, before anything
        /// is logged or sent.
        /// </summary>
        public static decimal SendMessage(string receiver, string message, string login, string password, string sender, bool enabled, bool overrideTestMode = false)
        {
            bool test_mode = false;

            // The enabled check comes first, so a disabled service fails even when every other
            // argument is empty.
            if (!enabled)
            {
                throw new ArgumentException(StringTable.SmsDisabledMessage());
            }

            // When overrideTestMode is true the test-mode setting is not read, so test_mode stays
            // false and the caller's receiver is used as given.
            if (!overrideTestMode)
            {
                test_mode = Settings.GetBool(StringTable.SmsTestModeKey());
                if (test_mode)
                {
                    // The receiver is replaced before the empty check below, so an empty
                    // test-receiver setting raises the missing-receiver error even if the caller
                    // passed a valid number.
                    receiver = Settings.GetString(StringTable.SmsTestReceiverKey());
                }
            }

            if (string.IsNullOrEmpty(receiver))
            {
                throw new ArgumentException(StringTable.MissingReceiverMessage());
            }

            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentException(StringTable.MissingTextMessage());
            }

            if (string.IsNullOrEmpty(login))
            {
                throw new ArgumentException(StringTable.MissingLoginMessage());
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentException(StringTable.MissingPasswordMessage());
            }
            if (string.IsNullOrEmpty(sender))
            {
                throw new ArgumentException(StringTable.MissingSenderMessage());
            }

            // The log entry is written before the send, so it appears even if the API call then
            // throws; it records the receiver actually used and notes test mode.
            EventLog.Write($"{StringTable.SmsSendingLogPrefix()}{receiver}{StringTable.SmsMessageLogSeparator()}{message}{StringTable.TextItem20()}" + (test_mode ? StringTable.SmsTestModeSuffix() : StringTable.TextItem21()), EventLog.EventType.Information);

            var client = new SMSApi.Api.Client(login);
            // The password string is passed on as a hash, not hashed here, so the stored setting
            // must already hold the hashed form.
            client.SetPasswordHash(password);

            var smsapi = new SMSApi.Api.SMSFactory(client);
            var response = smsapi.ActionSend()
                .SetText(message)
                .SetTo(receiver)
                .SetSender(sender).
                SetPartner(PartnerId)
                .Execute();

            decimal punkty = default;
            // The null-conditional chain makes a null response or a null or empty List fall
            // through with punkty still 0 instead of throwing.
            if (response?.List?.Count > 0)
            {
                // Only the first entry is read; with several recipients the points of the other
                // entries are not counted.
                punkty = Convert.ToDecimal(response.List[0].Points);
            }

            EventLog.Write(StringTable.SmsPointsLogPrefix() + punkty.ToString(), EventLog.EventType.Information);

            return punkty;
        }
    }
}

namespace App.Erp.Sync
{
    /// <summary>
    /// Decrypts text laid out as a 32-character IV followed by Base64 ciphertext, using Rijndael
    /// with 256-bit key and block, CBC mode and zero padding.
    /// </summary>
    class Decryptor
    {
        /// <summary>
        /// Matches BlockSize 256 below: 32 ASCII characters give the 32-byte IV that a 256-bit
        /// block needs.
        /// </summary>
        private static int ivLength = 32;

        /// <summary>
        /// Throws if data is shorter than 32 characters, if key is shorter than 32 characters, or
        /// if the rest of data is not valid Base64.
        /// </summary>
        public static string Decrypt(string key, string data)
        {
            string iv = data.Substring(0, ivLength);
            string cipherText = data.Substring(ivLength);
            // Only the first 32 characters of the key are used, lower-cased, and become 32 ASCII
            // bytes, which is a 256-bit key.
            key = key.Substring(0, 32).ToLower();
            RijndaelManaged rijndael = new RijndaelManaged
            {
                Padding = PaddingMode.Zeros,
                Mode = CipherMode.CBC,
                KeySize = 256,
                BlockSize = 256
            };
            byte[] ivBytes = System.Text.Encoding.ASCII.GetBytes(iv);
            var decryptor = rijndael.CreateDecryptor(System.Text.Encoding.ASCII.GetBytes(key), ivBytes);
            var cipherBytes = Convert.FromBase64String(cipherText);
            // Plaintext is never longer than the ciphertext, so a buffer of the ciphertext's
            // length always has room; any unused tail stays zero.
            byte[] output = new byte[cipherBytes.Length];
            using var memoryStream = new MemoryStream(cipherBytes);
            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
            {
                int total = 0;
                int read;
                // CryptoStream.Read may return fewer bytes than asked for, so reading repeats
                // until the buffer is full or the stream reports 0.
                while (total < output.Length && (read = cryptoStream.Read(output, total, output.Length - total)) > 0)
                {
                    total += read;
                }
                // TrimEnd removes both the zero padding and the unused buffer tail, and it also
                // removes any NUL characters that really end the plaintext.
                return System.Text.Encoding.ASCII.GetString(output).TrimEnd('\0');
            }
        }
    }
}

namespace SOLVONIX
{
    public class UtfEntitySantinizer
    {
        /// <summary>
        /// Characters up to 255 are copied as they are; anything higher is written through the
        /// entity format with its UTF-16 code, e.g. 'é' (233) stays, while 'ł' (322) is formatted
        /// with 322. A character outside the BMP becomes two entities, one per surrogate.
        /// </summary>
        public static string Encode(string text)
        {
            StringBuilder builder = new StringBuilder();
            string str = text;
            for (int index = 0; index < str.Length; ++index)
            {
                char ch = str[index];
                if (ch > byte.MaxValue)
                    builder.AppendFormat(StringTable.HtmlEntityFormat(), (int)ch);
                else
                    builder.Append(ch);
            }
            return builder.ToString();
        }
    }


    /// <summary>
    /// Holds an integer id with a text value; ToString shows both through a format string, and
    /// ToShortString returns only the value.
    /// </summary>
    public class IdValuePair
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id_p;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string value_p;

        public int id { get { return id_p; } set { id_p = value; } }
        public string value { get { return value_p; } set { value_p = value; } }

        public IdValuePair(int id, string value)
        {
            this.id = id;
            this.value = value;
        }

        public override string ToString()
        {
            return string.Format(StringTable.IdValueFormat(), id, value);
        }

        public string ToShortString()
        {
            return value;
        }
    }
}

namespace SOLVONIX
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    class RtExtensions
    {
        /// <summary>
        /// Stays null until the first read of extensions; LoadExtensions always returns an array,
        /// so even an empty result is cached and never reloaded.
        /// </summary>
        static RtExtension[] _extensions = null;
        static RtExtension[] extensions
        {
            get
            {
                if (_extensions == null)
                {
                    _extensions = LoadExtensions();
                }

                return _extensions;
            }
        }

        public static bool VerboseLogging = false;
        /// <summary>
        /// Resolved next to the application assembly, not the working directory, and set when the
        /// class is first used.
        /// </summary>
        public static string ExtensionsDirectory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(LorbeTor.Helpers.ApplicationHelper.GetAssemblyLocation()), StringTable.ExtensionsFolderName());

        /// <summary>
        /// Passes parameters as the single argument. Every matching method runs, and only the first
        /// result is converted to T with Convert.ChangeType.
        /// </summary>
        public static T Invoke<T>(string method, object parameters, T default_value)
        {
            if (!MethodExists(method))
                return default_value;
            else
            {
                object value = _Invoke(method, true, parameters);
                return (T)Convert.ChangeType(value, typeof(T));
            }
        }

        /// <summary>
        /// Calls with no arguments. Unlike the overload above, a null result gives default(T), not
        /// default_value; default_value is used only when no extension has the method.
        /// </summary>
        public static T Invoke<T>(string method, T default_value)
        {
            if (!RtExtensions.MethodExists(method))
                return default_value;
            else
            {
                object parameter = new object();
                object value = RtExtensions._Invoke(method, false, parameter);
                if (value != null)
                {
                    return (T)Convert.ChangeType(value, typeof(T));
                }
                else
                    return default(T);
            }
        }

        /// <summary>
        /// Returns the results of all same-named methods. The conversion is lazy, so a cast failure
        /// appears only when the caller enumerates.
        /// </summary>
        public static IEnumerable<T> InvokeMany<T>(string method, IEnumerable<T> default_value)
        {
            if (!RtExtensions.MethodExists(method))
                return default_value;
            else
            {
                object parameter = new object();
                IEnumerable<object> values = _InvokeMany(method, false, parameter);
                if (values != null)
                {
                    return values.Select(ret => (T)Convert.ChangeType(ret, typeof(T)));
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Does not check MethodExists: when nothing matches, nothing runs and no error is raised.
        /// </summary>
        public static void Invoke(string method, object parameters)
        {
            // The parameters argument is passed to the method as its single argument.
            _Invoke(method, true, parameters);
        }

        public static void Invoke(string method)
        {
            // The placeholder object is not passed on, because has_parameters is false and an
            // empty argument array is used.
            object parameter = new object();
            _Invoke(method, false, parameter);
        }

        /// <summary>
        /// Matches by name only, across all extensions, so it ignores overloads and parameter
        /// counts.
        /// </summary>
        public static bool MethodExists(string method)
        {
            foreach (RtExtension e in extensions)
            {
                var ens = e.methods.Where(m => m.Name == method);
                if (ens.Any()) return true;
            }

            return false;
        }

        /// <summary>
        /// Deferred query: the extension list is loaded, and the name prefix read, only when the
        /// result is enumerated.
        /// </summary>
        public static IEnumerable<System.Reflection.MethodInfo> GetSchedulerMethods()
        {
            return from ex in extensions
                   from m in ex.methods
                   where m.Name.StartsWith(StringTable.SchedulerMethodPrefix())
                   select m;
        }

        static object _Invoke(string method, bool has_parameters, object parameters)
        {
            // All matching methods run first, because _InvokeMany builds a full list;
            // FirstOrDefault then picks the first result, or null if none matched.
            return _InvokeMany(method, has_parameters, parameters).FirstOrDefault();
        }

        static IEnumerable<object> _InvokeMany(string method, bool has_parameters, object parameters)
        {
            // Results are collected in extension load order, then in the order the type reports
            // its methods.
            List<object> values = new List<object>();
            foreach (RtExtension e in extensions)
            {
                var ens = e.methods.Where(m => m.Name == method);
                foreach (var n in ens)
                {
                    object value = null;
                    if (VerboseLogging)
                    {
                        EventLog.Write($"{StringTable.InvokeLogPrefix()}{method}{StringTable.InvokeLogExtensionSeparator()}{e}{StringTable.TextItem20()}", EventLog.EventType.Information);
                    }

                    try
                    {
                        // Only the argument count differs between the two calls; a method whose
                        // signature does not fit fails in InvokeMember and is handled below.
                        if (has_parameters)
                            value = e.type.InvokeMember(method, System.Reflection.BindingFlags.InvokeMethod, null, e.instance, new object[] { parameters });
                        else
                            value = e.type.InvokeMember(method, System.Reflection.BindingFlags.InvokeMethod, null, e.instance, new object[] { });
                    }
                    catch (Exception ex)
                    {
                        // jezeli to OperationCanceledException - to je zrzucaj dalej zeby wywolac silent retry
                        if (ex.InnerException != null && ex.InnerException is OperationCanceledException)
                        {
                            // Only the message is kept, so callers get a plain Exception, not an
                            // OperationCanceledException.
                            throw new Exception(ex.InnerException.Message);
                        }

                        if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
                        {
                            // Reflection wraps errors thrown inside the plugin in
                            // TargetInvocationException, so the inner exception is kept as the
                            // cause and its text goes into the message.
                            throw new Exception($"{StringTable.TextItem20()}{method}{StringTable.ErrorMessageSeparator()}{ex.InnerException}", ex.InnerException);
                        }

                        // Other failures, such as binding errors, are wrapped together with the
                        // extension's path and type name.
                        throw new Exception($"{StringTable.ExtensionErrorPrefix()}{e}{StringTable.NameSeparator()}{method}{StringTable.ErrorMessageSeparator()}{ex.Message}", ex);
                    }
                    finally
                    {
                        // Runs even when an exception is thrown, but the exception then leaves the
                        // method, so that list is never returned.
                        values.Add(value);
                    }
                }
            }

            return values;
        }

        static RtExtension[] LoadExtensions()
        {
            // Semicolon-separated file names with blanks dropped and entries trimmed, e.g. "a.dll;
            // b.dll;" gives "a.dll" and "b.dll".
            IEnumerable<string> brokenPlugins = Settings.GetString(StringTable.BrokenPluginsKey()).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(d => d.Trim());
            List<RtExtension> ret = new List<RtExtension>();

            try
            {
                if (System.IO.Directory.Exists(ExtensionsDirectory))
                {
                    var dlls = System.IO.Directory.GetFiles(ExtensionsDirectory, StringTable.DllSearchPattern(), System.IO.SearchOption.TopDirectoryOnly);
                    EventLog.Write($"{StringTable.ExtensionsDirectoryLogPrefix()}{ExtensionsDirectory}{StringTable.ExtensionsFilesLogSeparator()}{string.Join(StringTable.ListSeparator(), dlls)}{StringTable.TextItem20()}", EventLog.EventType.Information);
                    foreach (string p in dlls)
                    {
                        try
                        {
                            string filename = System.IO.Path.GetFileName(p);
                            // File names in that list skip the dependency check and are loaded
                            // directly; all other files are skipped when the check fails.
                            if (!brokenPlugins.Contains(filename, StringComparer.OrdinalIgnoreCase) && !CheckFirstLevelDependencies(p))
                            {
                                continue;
                            }

                            // A failure here or later for one file is logged by the inner catch
                            // and skips that file only; types already added from it stay in the
                            // list.
                            System.Reflection.Assembly a = System.Reflection.Assembly.LoadFile(p);
                            Type[] types = a.GetExportedTypes();
                            foreach (var t in types)
                            {
                                if (t.Name.StartsWith(StringTable.ExtensionTypePrefix()))
                                {
                                    // The type needs a public parameterless constructor, and one
                                    // instance per type is shared by every later call.
                                    object instance = Activator.CreateInstance(t);
                                    RtExtension ext = new RtExtension(instance, p, t);
                                    ret.Add(ext);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            EventLog.Write(e, $"{StringTable.ExtensionLoadErrorPrefix()}{p}{StringTable.TextItem20()}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only errors outside the per-file loop, such as listing the directory, land here;
                // the extensions gathered so far are still returned.
                EventLog.Write(ex, StringTable.ExtensionsLoadErrorMessage());
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Sprawdza, czy da się załadować wtyczkę. Sprawdza pierwszy poziom zależności.
        /// </summary>
        static bool CheckFirstLevelDependencies(string dllPath)
        {
            // Starts true and only ever becomes false, so every missing reference is logged, not
            // just the first.
            bool ok = true;
            string[] ignoreList = new[] { StringTable.IgnoredAssemblyPattern1(), StringTable.IgnoredAssemblyPattern2(), StringTable.IgnoredAssemblyPattern3() };

            try
            {
                // The plugin is loaded here to read its references, before LoadExtensions loads
                // the same path again with LoadFile.
                var pluginAssembly = System.Reflection.Assembly.LoadFrom(dllPath);
                var hostAssembly = System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly(); //https://github.com/dotnet/runtime/issues/13051#issuecomment-692709450
                var hostReferences = hostAssembly.GetReferencedAssemblies();
                string executingAssemblyName = hostAssembly.GetName().Name;
                // The host's own assembly is left out, since a plugin that references it is always
                // satisfied by it.
                var referenceAssemblies = pluginAssembly.GetReferencedAssemblies()
                    .Where(x => x.Name != executingAssemblyName)
                    .ToArray();

                var files = ReadAllDllFilesInCurrentDirectory();

                foreach (var asmName in referenceAssemblies)
                {
                    if (MatchesAnyPattern(asmName.Name, ignoreList))
                    {
                        continue;
                    }

                    // Both lookups ignore case and compare simple names only; versions are not
                    // checked.
                    bool isInRuntime = hostReferences.Any(r => string.Compare(r.Name, asmName.Name, true) == 0);
                    // Looks in the process working directory, which is not necessarily the
                    // application or extensions folder.
                    bool isInExecutingDirectory = files.Any(r => string.Compare(r, asmName.Name, true) == 0);

                    if (!isInRuntime && !isInExecutingDirectory)
                    {
                        EventLog.Write($"{StringTable.MissingDependencyLogPrefix()}{dllPath}{StringTable.MissingDependencyLogSeparator()}{asmName.FullName}", EventLog.EventType.Information);
                        ok = false;
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.DependencyCheckErrorMessage());
                // Any exception, including a failure to load the plugin itself, counts as a failed
                // check.
                ok = false;
            }

            return ok;
        }

        static string[] ReadAllDllFilesInCurrentDirectory()
        {
            string executingDir = System.IO.Directory.GetCurrentDirectory();
            string[] executingDirFiles = System.IO.Directory.GetFiles(executingDir, StringTable.DllSearchPattern());
            // Replace removes every occurrence of the extension text in a name, not only the
            // trailing one.
            return executingDirFiles.Select(x => System.IO.Path.GetFileName(x).Replace(StringTable.DllExtension(), string.Empty)).ToArray();
        }

        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        class RtExtension
        {
            public RtExtension(object instance, string assembly_path, Type type)
            {
                this.instance = instance;
                this.assembly_path = assembly_path;
                this.type = type;
            }

            public object instance { get; private set; }
            public string assembly_path { get; private set; }
            public Type type { get; private set; }
            /// <summary>
            /// Computed again on every read. It includes public static and inherited methods,
            /// leaving out only those declared on object.
            /// </summary>
            public IEnumerable<System.Reflection.MethodInfo> methods
            {
                get
                {
                    return type.GetMethods().Where(m => m.DeclaringType != typeof(object) && m.IsPublic);
                }
            }

            public override string ToString()
            {
                return $"{StringTable.TextItem20()}{ assembly_path}{StringTable.NameSeparator()}{type.FullName}{StringTable.TextItem20()}";
            }
        }


        internal static bool MatchesAnyPattern(string asmName, IEnumerable<string> patterns)
        {
            foreach (var p in patterns)
            {
                // The pattern is escaped first, so every character matches literally, and then the
                // escaped wildcard is turned back into a regex wildcard; the match ignores case
                // and covers the whole name between the start and end anchors.
                string pattern = StringTable.PatternStart() + System.Text.RegularExpressions.Regex.Escape(p).Replace(StringTable.EscapedWildcard(), StringTable.RegexWildcard()) + StringTable.PatternEnd();
                if (System.Text.RegularExpressions.Regex.IsMatch(asmName, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
