/*
 * Reads and writes application settings stored as appSettings entries, either in the running
 * executable's configuration file or in a file whose path is placed in the app domain's data.
 * Reads check a per-process cache first, then the file, then a built-in table of defaults. Typed
 * readers on top of that handle numbers, flags, enums, prefixed values, masked strings and JSON
 * objects. Every Set and Unset runs under a named mutex derived from the configuration path, opens
 * the file fresh and saves it; Set also logs changed values. ApplyMigrations runs a fixed sequence
 * of one-off conversions from older key layouts and clears the cache afterwards, so later reads
 * come from the saved file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using App.Resources2;
using Broker.BrokerHelpers;
using Newtonsoft.Json;
using LorbeTor;
using LorbeTor.Helpers;
using SubSync2.Forms;

namespace SOLVONIX
{
    public partial class Settings
    {
        /// <summary>
        /// SetMasked masks with this key and GetStringMasked unmasks with it. A stored masked value
        /// only reads back correctly with the same key it was written with.
        /// </summary>
        public static string XorKey = StringTable.StringAt1870();
        public const string old_FpPrefix              = "FormaPlatnosci_";
        public const string MultistorePrefix            = "Multistore_";
        public const string PoleDodPrefix = "PD_";

        /// <summary>
        /// Per-process memo of resolved values, keyed by setting name. Depending on which accessor
        /// filled an entry, it holds a string, a boxed int, long or decimal, or a deserialized
        /// object. Only writes made through this class in this process update it. A value saved by
        /// another process is therefore not seen here until ClearCache runs or the entry is
        /// replaced.
        /// </summary>
        private static ConcurrentDictionary<string, object> cache = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// The static constructor opens or creates this named mutex. useMutex holds it around every
        /// write, so processes sharing the same configuration file save one at a time.
        /// </summary>
        private static Mutex mtx;
        /// <summary>
        /// Defaults apply only when the file has no usable entry. GetString checks AllKeys first.
        /// GetObject uses the indexer, which yields null for an absent name. inner_get uses the
        /// defaults only when converting the resolved text fails.
        /// </summary>
        private static NameValueCollection DefaultSettings => defaultSettings.Value;
        // Built when first read: its values come from hidden texts (one is an enum format), and a
        // failure to build it lands in the try/catch around each read, not in the type initializer.
        private static readonly Lazy<NameValueCollection> defaultSettings = new Lazy<NameValueCollection>(() => new NameValueCollection()
                                                             {
                                                                 { StringTable.StringAt1871(), StringTable.StringAt1872() },
                                                                 { StringTable.StringAt1873(), StringTable.StringAt1874() },
                                                                 { StringTable.StringAt1875(), StringTable.StringAt1876() },
                                                                 { StringTable.StringAt1877(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1879(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1880(), ConfigEnums.DataDokumentu.Dzisiejsza.ToString(StringTable.StringAt1881()) },
                                                                 { StringTable.StringAt1882(), StringTable.StringAt1883() },
                                                                 { StringTable.StringAt1884(), StringTable.StringAt1885() },
                                                                 { StringTable.StringAt1886(), StringTable.StringAt1887() },
                                                                 { StringTable.StringAt1888(), StringTable.StringAt1889() },
                                                                 { StringTable.StringAt1890(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1891(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1892(), StringTable.StringAt1872() },
                                                                 { StringTable.StringAt1893(), StringTable.StringAt1889() },
                                                                 { StringTable.StringAt1894(), StringTable.StringAt1895() },
                                                                 { StringTable.StringAt1896(), StringTable.StringAt1897() },
                                                                 { StringTable.StringAt1898(), StringTable.StringAt1897() },
                                                                 { StringTable.StringAt1899(), StringTable.StringAt1900() },
                                                                 { StringTable.StringAt1901(), StringTable.StringAt1902() },
                                                                 { StringTable.StringAt1903(), StringTable.StringAt1872() },
                                                                 { StringTable.StringAt1904(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1905(), StringTable.StringAt1906() },
                                                                 { StringTable.StringAt1907(), StringTable.StringAt1908() },
                                                                 { StringTable.StringAt1909(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1910(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1911(), StringTable.StringAt1912() },
                                                                 { StringTable.StringAt1913(), StringTable.StringAt1914() },
                                                                 { StringTable.StringAt1915(), StringTable.StringAt1916() },
                                                                 { StringTable.StringAt1917(), StringTable.StringAt1918() },
                                                                 { StringTable.StringAt1868(), StringTable.StringAt1872() },
                                                                 { StringTable.StringAt1919(), StringTable.StringAt1920() },
                                                                 { StringTable.StringAt1921(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1922(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1863(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1923(), StringTable.StringAt1924() },
                                                                 { StringTable.StringAt1925(), StringTable.StringAt1926() },
                                                                 { StringTable.StringAt1927(), StringTable.StringAt1928() },
                                                                 { StringTable.StringAt1929(), StringTable.StringAt1930() },
                                                                 { StringTable.StringAt1931(), StringTable.StringAt1932() },
                                                                 { StringTable.StringAt1933(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1934(), StringTable.StringAt1935() },
                                                                 { StringTable.StringAt1936(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1937(), StringTable.StringAt1938() },
                                                                 { StringTable.StringAt1939(), StringTable.StringAt1940() },
                                                                 { StringTable.StringAt1941(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1942(), StringTable.StringAt1943() },
                                                                 { StringTable.StringAt1944(), StringTable.StringAt1945() },
                                                                 { StringTable.StringAt1946(), StringTable.StringAt1935() },
                                                                 { StringTable.StringAt1947(), StringTable.StringAt1948() },
                                                                 { StringTable.StringAt1949(), StringTable.StringAt1950() },
                                                                 { StringTable.StringAt1951(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1952(), StringTable.StringAt1953() },
                                                                 { StringTable.StringAt1954(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1955(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1956(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1957(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1958(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1959(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1960(), StringTable.StringAt1961() },
                                                                 { StringTable.StringAt1962(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1963(), StringTable.StringAt1961() },
                                                                 { StringTable.StringAt1964(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1965(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1966(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1967(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1968(), StringTable.StringAt1895() },
                                                                 { StringTable.StringAt1969(), StringTable.StringAt1970() },
                                                                 { StringTable.StringAt1971(), StringTable.StringAt1972() },
                                                                 { StringTable.StringAt1973(), StringTable.StringAt1878() },
                                                                 { StringTable.StringAt1974(), StringTable.StringAt1975() },
                                                             });

        /// <summary>
        /// IsConfigured requires every one of these keys to resolve to non-empty text. Because
        /// GetString falls back to defaults, a key with a non-empty default always passes.
        /// </summary>
        public static string[] minimumConfig = new[]
                                               {
                                                   StringTable.StringAt1976(),
                                                   StringTable.StringAt1977(),
                                                   StringTable.StringAt1978(),
                                                   StringTable.StringAt1979(),
                                                   StringTable.StringAt1980(),
                                               };

        /// <summary>
        /// Runs once per process, before the first use of any member. If anything here throws, the
        /// exception is logged and rethrown. The runtime then reports a type initialization failure
        /// on this use and on every later use of Settings.
        /// </summary>
        static Settings()
        {
            try
            {
                // The configuration is opened here only to learn its file path, which the mutex
                // name is built from.
                Configuration conf = GetConfig();

                // The hash of conf.FilePath makes the name depend on the exact path text. Two
                // spellings of one path, for example in different letter case, give two different
                // mutexes.
                string mutexName = $"{StringTable.StringAt1981()}{GetMD5Hash(conf.FilePath)}";
                // Opening first lets a second process join the mutex that a first one created. If
                // another process creates it between this call and Create, Create opens that
                // existing mutex instead of failing.
                if (!Mutex.TryOpenExisting(mutexName, out mtx))
                {
                    MutexSecurity mutexSecurity   = new MutexSecurity();
                    // The world SID grants full control to every account, so processes running
                    // under different users can all open and wait on the mutex.
                    SecurityIdentifier everyoneId = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    MutexAccessRule everyoneRule  = new MutexAccessRule(everyoneId, MutexRights.FullControl, AccessControlType.Allow);
                    mutexSecurity.AddAccessRule(everyoneRule);
                    // initiallyOwned is false, so no thread holds the mutex right after creation;
                    // useMutex acquires it for each write.
                    mtx = MutexAcl.Create(false, mutexName, out var mutexWasCreated, mutexSecurity);
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, null);
                throw;
            }
        }

        // Simple djb2 hash algorithm
        private static int GetMD5Hash(string input)
        {
            // Starts at 5381 and, for each char, computes hash*33 + c. For "ab" this gives
            // 5381*33+97 = 177670, then 177670*33+98 = 5863208.
            uint hash = 5381;
            foreach (char c in input)
            {
                hash = ((hash << 5) + hash) + c;
            }

            // Long inputs overflow and wrap silently in the unsigned arithmetic. The cast to int
            // can then give a negative number, which appears with its minus sign in the mutex
            // name.
            return (int)hash;
        }

        /// <summary>
        /// Resolves a setting as text by checking the cache, then the configuration file, then the
        /// default table. A name found nowhere resolves to an empty string, and that empty result
        /// is cached too. A null or empty name returns empty without touching the cache.
        /// </summary>
        public static string GetString(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return string.Empty;
            }

            // Entries left by inner_get or GetObject are not strings; ToString renders them as
            // text.
            if (cache.ContainsKey(val))
            {
                return cache[val].ToString();
            }

            // Each call opens a new Configuration object, so every cache miss costs a file read.
            Configuration conf = GetConfig();
            string        ret  = null;
            try
            {
                // Any exception while reading the file is swallowed. ret stays null, so the
                // default table is tried next.
                if (conf.AppSettings.Settings.AllKeys.Contains(val))
                {
                    ret = conf.AppSettings.Settings[val].Value;
                }
            }
            catch { }

            if (ret is null)
            {
                try
                {
                    if (DefaultSettings.AllKeys.Contains(val))
                    {
                        ret = DefaultSettings[val];
                    }
                }
                catch { }
            }
            if (ret is null)
            {
                ret = string.Empty;
            }

            // The result is cached even when empty, so Exists keeps returning false for a missing
            // key without reading the file again.
            cache[val] = ret;
            return ret;
        }

        /// <summary>
        /// Works like GetString, but parses the resolved text as JSON into T. A cache hit requires
        /// the cached object's runtime type to be exactly T. A string, or a different type left by
        /// another accessor, is ignored and the file is read again. The parsed instance is stored
        /// in the cache and handed to every later caller asking for the same type, so changing it
        /// in place changes what they see.
        /// </summary>
        public static T GetObject<T>(string val) 
        {
            if (string.IsNullOrEmpty(val))
            {
                return default;
            }

            if (cache.ContainsKey(val) && cache[val]?.GetType() == typeof(T))
            {
                return (T)cache[val];
            }

            Configuration conf = GetConfig();
            string        json = null;
            try
            {
                if (conf.AppSettings.Settings.AllKeys.Contains(val))
                {
                    json = conf.AppSettings.Settings[val].Value;
                }
            }
            catch { }

            if (json is null)
            {
                try
                {
                    // The indexer returns null for a name absent from the defaults; the next check
                    // turns that into an empty string.
                    json = DefaultSettings[val];
                }
                catch { }
            }

            if (json is null)
            {
                json = string.Empty;
            }
            // Empty text and JSON that fails to parse both end in default(T). Neither outcome is
            // cached, so the next call reads the file again.
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    var obj = Deserialize<T>(json);
                    cache[val] = obj;
                    return obj;
                }
                catch
                {
                }
            }

            return default;
        }

        public static T Deserialize<T>(string text)
        {
            return JsonConvert.DeserializeObject<T>(text);
        }

        /// <summary>
        /// A key counts as existing when its resolved text is non-empty, which includes keys found
        /// only in the default table. A key stored in the file with an empty value counts as
        /// absent.
        /// </summary>
        public static bool Exists(string val)
        {
            return !string.IsNullOrEmpty(GetString(val));
        }

        /// <summary>
        /// Unlike Exists, a key stored with an empty value counts. The cache check also counts any
        /// key resolved by an earlier read since the last ClearCache, including keys resolved to a
        /// default or to empty. The file check counts only stored keys.
        /// </summary>
        public static bool ExistsOrEmpty(string val)
        {
            return cache.ContainsKey(val) || GetConfig().AppSettings.Settings.AllKeys.Contains(val);
        }

        /// <summary>
        /// Parses the part of the setting before the separator (see ParsePrefixValue) into enum T.
        /// If parsing fails, default_value is returned. Calling this with a struct that is not an
        /// enum throws ArgumentException before anything is read.
        /// </summary>
        public static T GetEnum<T>(string s, T default_value, bool ignore_case = false) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(StringTable.StringAt1982());
            }

            var value = GetPrefixValue(s);
            if (Enum.TryParse(value, ignore_case, out T result))
            {
                return result;
            }
            
            return default_value;
        }

        /// <summary>
        /// Lists stored keys that begin with prefix, or all stored keys when prefix is null. Only
        /// the file is scanned, so keys known only from defaults or from the cache are not
        /// included.
        /// </summary>
        public static List<string> GetKeys(string prefix)
        {
            List<string>  result = new List<string>();
            Configuration conf   = GetConfig();
            foreach (var key in conf.AppSettings.Settings.AllKeys)
            {
                // IndexOf equal to 0 means the key starts with prefix. This string overload
                // compares using the current culture, and an empty prefix matches every key.
                if (prefix is null || key.IndexOf(prefix) == 0)
                {
                    result.Add(key);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the raw text and reverses the XOR masking with XorKey. A missing key passes empty
        /// text to UnmaskString. If unmasking throws, the fixed TextItem21 text is returned instead
        /// of the raw value.
        /// </summary>
        public static string GetStringMasked(string val)
        {
            string result = GetString(val);
            try
            {
                result = StringExtensions.UnmaskString(result, XorKey);
                return result;
            }
            catch
            {
            }

            return StringTable.TextItem21();
        }

        public static int GetInt(string val)
        {
            return inner_get<int>(val);
        }
        public static long GetLong(string val)
        {
            return inner_get<long>(val);
        }
        /// <summary>
        /// Only the number 1 counts as true. For example, "1" gives true and "2" gives false. Text
        /// that does not convert to an int, such as "true", gives false unless the default converts
        /// to 1.
        /// </summary>
        public static bool GetBool(string val)
        {
            return GetInt(val) == 1;
        }
        public static decimal GetDecimal(string val)
        {
            return inner_get<decimal>(val);
        }
        /// <summary>
        /// Shared path for GetInt, GetLong and GetDecimal. It resolves the text through GetString
        /// and converts it with Convert.ChangeType. If that fails, it converts the default-table
        /// entry instead. If both fail, the result stays default(T), which is 0. The typed result
        /// is then cached, replacing the string entry GetString left.
        /// </summary>
        private static T inner_get<T>(string key)
        {
            string myVar = GetString(key);
            T      result;
            result = default(T);
            // Checks the allowed types at run time. default(T) boxed is a zero of that type, so
            // the check passes for int, long and decimal and throws for any other value type.
            if (!(result is decimal) && !(result is int) && !(result is long))
            {
                throw new TypeAccessException($"{StringTable.StringAt1983()}{result.GetType()}{StringTable.TextItem20()}");
            }

            try
            {
                // ChangeType on a string uses the current culture, so text such as "1,5" converts
                // differently to decimal depending on the machine's culture. Empty text throws
                // here and drops into the default-table fallback.
                result = (T)Convert.ChangeType(myVar, typeof(T));
            }
            catch {
                try
                {
                    // A null default makes ChangeType throw for these value types; the inner catch
                    // absorbs that.
                    result = (T)Convert.ChangeType(DefaultSettings[key], typeof(T));
                }
                catch
                {
                }
            }

            cache[key] = result;
            return result;
        }

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
        /// <summary>
        /// Opens the configuration fresh on each call. Objects returned by separate calls do not
        /// share edits, so each writer must change and Save the same instance it opened.
        /// </summary>
        private static System.Configuration.Configuration GetConfig()
        {
            //allows overriding default app.config with a provided one
            string configPath = (string)AppDomain.CurrentDomain.GetData(StringTable.StringAt1984());
            // With no path stored under that app domain data name, the running executable's own
            // configuration is used.
            if (string.IsNullOrEmpty(configPath))
            {
                return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }

            // An explicit path is opened through a file map. That same path drives reading, Save,
            // and the mutex name built in the static constructor.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = configPath;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Every Set and Unset overload runs its work under the cross-process mutex, so reading the
        /// old value and saving happen while the lock is held. Each call takes the lock and saves
        /// on its own. A migration's Set and the Unset that follows it are therefore two
        /// independent writes.
        /// </summary>
        public static void Set(string name, string value)
        {
            useMutex(() => inner_set(name, value));
        }
        public static void Set(string valName, object value)
        {
            useMutex(() => inner_set(valName, value));
        }
        public static void Set(NameValueCollection values)
        {
            useMutex(() => inner_set(values));
        }

        public static void Set(Dictionary<string, object> values)
        {
            useMutex(() => inner_set(values));
        }

        public static void Unset(IEnumerable<string> values)
        {
            useMutex(() => inner_unset(values));
        }

        public static void Unset(string valName)
        {
            useMutex(() => inner_unset(valName));
        }

        /// <summary>
        /// Writes one string value. The old value used for the log comes from GetString, so it may
        /// be a cached or default value rather than what the file held. For example, writing "0" to
        /// an absent key whose default is "0" logs nothing.
        /// </summary>
        private static void inner_set(string name, string value)
        {
            Configuration conf = GetConfig();
            string        oldVal = GetString(name);
            if (conf.AppSettings.Settings[name] != null)
            {
                conf.AppSettings.Settings[name].Value = value;
            }
            else
            {
                conf.AppSettings.Settings.Add(name, value);
            }

            try
            {
                conf.Save();
                // The change is logged only after Save succeeds, and only when the text actually
                // differs.
                if (oldVal != value)
                {
                    EventLog.Write($"{StringTable.StringAt1985()}{name}{StringTable.StringAt1986()}{oldVal}{StringTable.StringAt1987()}{value}{StringTable.TextItem20()}", EventLog.EventType.Information);
                }
                // Refreshing the section makes ConfigurationManager.AppSettings in this process
                // reread the file, so code reading it directly sees the new value.
                ConfigurationManager.RefreshSection(StringTable.StringAt1988());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1989());
            }

            // The cache takes the new value whether or not Save succeeded. Until ClearCache, this
            // process reads the new value either way.
            cache[name] = value;
        }

        /// <summary>
        /// Stores value as JSON via Serialize. Unlike the string overload, the old value for the
        /// log is read from the file only; it is null when the key was absent and is compared with
        /// the JSON text. The cache then holds the object itself rather than the JSON. GetObject of
        /// exactly that runtime type gets it back without parsing.
        /// </summary>
        private static void inner_set(string name, object value)
        {
            Configuration conf   = GetConfig();
            string        serialized = Serialize(value);
            string old    = null;
            if (conf.AppSettings.Settings[name] != null)
            {
                old = conf.AppSettings.Settings[name].Value;
                conf.AppSettings.Settings[name].Value = serialized;
            }
            else
            {
                conf.AppSettings.Settings.Add(name, serialized);
            }

            try
            {
                conf.Save();
                if (old != serialized)
                {
                    EventLog.Write($"{StringTable.StringAt1985()}{name}{StringTable.StringAt1986()}{old}{StringTable.StringAt1987()}{serialized}{StringTable.TextItem20()}", EventLog.EventType.Information);
                }
                ConfigurationManager.RefreshSection(StringTable.StringAt1988());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1989());
            }

            cache[name] = value;
        }
        /// <summary>
        /// The cache entry is dropped first, so even when the key is absent from the file, no stale
        /// cached value survives the call.
        /// </summary>
        private static void inner_unset(string name)
        {
            Configuration conf = GetConfig();
            if (cache.ContainsKey(name))
            {
                cache.TryRemove(name, out _);
            }
            // Nothing to save for an absent key: Mono's Save of an unchanged file, once its
            // appSettings were read, writes an empty configuration.
            if (!conf.AppSettings.Settings.AllKeys.Contains(name))
            {
                return;
            }
            conf.AppSettings.Settings.Remove(name);

            try
            {
                conf.Save();
                ConfigurationManager.RefreshSection(StringTable.StringAt1988());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1989());
            }
        }
        /// <summary>
        /// Removes several keys with at most one Save. A name listed twice is removed on its first
        /// occurrence; the second finds it absent and changes nothing. Cache entries are dropped
        /// for every name, whether present in the file or not.
        /// </summary>
        private static void inner_unset(IEnumerable<string> values)
        {
            Configuration conf = GetConfig();
            bool removed = false;
            foreach (var name in values)
            {
                if (conf.AppSettings.Settings.AllKeys.Contains(name))
                {
                    conf.AppSettings.Settings.Remove(name);
                    removed = true;
                }
                if (cache.ContainsKey(name))
                {
                    cache.TryRemove(name, out _);
                }
            }
            // As in inner_unset(string): saving an unchanged file empties it under Mono.
            if (!removed)
            {
                return;
            }

            try
            {
                conf.Save();
                ConfigurationManager.RefreshSection(StringTable.StringAt1988());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1989());
            }
        }
        /// <summary>
        /// Writes all pairs into one Configuration instance and saves once. Indexing a
        /// NameValueCollection by position joins multiple values of one key with commas. Change
        /// messages are queued with WriteDelayed and flushed at the end, after the save attempt.
        /// </summary>
        private static void inner_set(NameValueCollection values)
        {
            Configuration conf = GetConfig();
            for (int i = 0; i < values.Count; i++)
            {
                string key = values.GetKey(i);
                string val = values[i];
                string old = GetString(key);
                if (conf.AppSettings.Settings[key] != null)
                {
                    conf.AppSettings.Settings[key].Value = val;
                }
                else
                {
                    conf.AppSettings.Settings.Add(key, val);
                }

                // The cache gets the new text before the save; ClearCache at the end discards it
                // again.
                cache[key] = val;
                if (old != val)
                {
                    EventLog.WriteDelayed($"{StringTable.StringAt1985()}{key}{StringTable.StringAt1986()}{old}{StringTable.StringAt1987()}{val}{StringTable.TextItem20()}", EventLog.EventType.Information);
                }
            }


            try
            {
                conf.Save();
                ConfigurationManager.RefreshSection(StringTable.StringAt1988());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1989());
            }

            // The whole cache is discarded after the batch, including the entries just set. Later
            // reads of any key therefore go back to the file.
            ClearCache();
            EventLog.Flush(false);
        }
        /// <summary>
        /// Converts each value to text by its exact runtime type. int, string and long use
        /// ToString; decimal uses Helper.DecimalToString; bool becomes one of two fixed texts; null
        /// becomes TextItem21; anything else becomes JSON. Because the test is on exact type, a
        /// boxed short or an enum falls through to JSON. All values are saved with one Save, and
        /// the cache is cleared afterwards as in the NameValueCollection overload.
        /// </summary>
        private static void inner_set(Dictionary<string, object> values)
        {
            Configuration conf = GetConfig();
            var types = new[] {typeof(int), typeof(string), typeof(long)};
            foreach (KeyValuePair<string, object> keyValuePair in values)
            {
                string name = null;
                string value = null;
                bool data_is_complex = false;
                var t = keyValuePair.Value?.GetType();
                if (t is not null)
                {
                    if (types.Contains(t))
                    {
                        value = keyValuePair.Value?.ToString() ?? StringTable.TextItem21();
                    }
                    else if (keyValuePair.Value is decimal d)
                    {
                        value = Helper.DecimalToString((decimal)keyValuePair.Value);
                    }
                    else if (keyValuePair.Value is bool b)
                    {
                        value = (bool)keyValuePair.Value ? StringTable.StringAt1878() : StringTable.StringAt1872();
                    }
                    else
                    {
                        value = Serialize(keyValuePair.Value);
                        data_is_complex = true;
                    }
                }
                else
                {
                    value= StringTable.TextItem21();
                }
                
                if (data_is_complex)
                {
                    if (cache.ContainsKey(keyValuePair.Key))
                    {
                        cache.TryRemove(keyValuePair.Key, out _);
                    }
                }

                // name holds the key's previous resolved value (from cache, file or default). It
                // is only compared with the new text for the change log.
                name = GetString(keyValuePair.Key);
                if (conf.AppSettings.Settings[keyValuePair.Key] != null)
                {
                    conf.AppSettings.Settings[keyValuePair.Key].Value = value;
                }
                else
                {
                    conf.AppSettings.Settings.Add(keyValuePair.Key, value);
                }

                cache[keyValuePair.Key] = value;
                if (name != value)
                {
                    EventLog.WriteDelayed($"{StringTable.StringAt1985()}{keyValuePair.Key}{StringTable.StringAt1986()}{name}{StringTable.StringAt1987()}{value}{StringTable.TextItem20()}", EventLog.EventType.Information);
                }
            }

            try
            {
                conf.Save();
                ConfigurationManager.RefreshSection(StringTable.StringAt1988());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1989());
            }

            ClearCache();
            EventLog.Flush(false);
        }
        /// <summary>
        /// Masks with XorKey and stores through the string overload of Set, so the masked text is
        /// what gets saved, cached and logged.
        /// </summary>
        public static void SetMasked(string valName, string value)
        {
            value = value.MaskString(XorKey);
            Set(valName, value);
        }

        /// <summary>
        /// Resolves the setting and keeps only the part before the separator; see ParsePrefixValue.
        /// </summary>
        public static string GetPrefixValue(string s)
        {
            return ParsePrefixValue(GetString(s));
        }

        /// <summary>
        /// Works like GetPrefixValue but returns an int. Any failure, including non-numeric or
        /// out-of-range text, gives 0. Convert.ToInt32 of a null string also gives 0.
        /// </summary>
        public static int GetPrefixValueInt(string s)
        {
            string key = ParsePrefixValue(GetString(s));
            int    res;
            try
            {
                res = Convert.ToInt32(key);
            }
            catch
            {
                res = 0;
            }

            return res;
        }

        /// <summary>
        /// Splits on the TextItem16 separator, drops empty pieces and returns the first. Writing
        /// sep for the separator: A+sep+B gives A; sep+B gives B, because the leading empty piece
        /// is dropped; plain A gives A.
        /// </summary>
        public static string ParsePrefixValue(string s)
        {
            try
            {
                string[] p = s.Split(new string[] {StringTable.TextItem16()}, StringSplitOptions.RemoveEmptyEntries);
                return p[0];
            }
            catch
            {
                // Empty input leaves no pieces, so p[0] throws and the input is returned
                // unchanged. Null input throws on Split, and null is returned.
                return s;
            }
        }

        /// <summary>
        /// Returns true at once when the override flag reads as 1. Otherwise every key in
        /// minimumConfig and every broker entry must resolve to non-empty text, defaults included.
        /// A broker entry containing the StringAt1906 text is a set of alternatives split on '|',
        /// and it passes if any one alternative is non-empty. An empty broker list adds no checks.
        /// </summary>
        public static bool IsConfigured(IEnumerable<string> broker_minimum_config)
        {
            if (GetBool(StringTable.StringAt1990()))
            {
                return true;
            }
            foreach (var s in minimumConfig)
            {
                if (string.IsNullOrEmpty(GetString(s)))
                {
                    return false;
                }
            }

            foreach (var s in broker_minimum_config)
            {
                if (s.Contains(StringTable.StringAt1906()))
                {
                    var elements = s.Split('|');
                    var result   = elements.Where(i => !string.IsNullOrEmpty(GetString(i))).Any();
                    if (!result) return false;
                }
                else
                {
                    if (string.IsNullOrEmpty(GetString(s)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Probes write access by creating and then deleting a file with a random GUID name in the
        /// assembly's directory. Any exception, from the write or the delete, yields false.
        /// </summary>
        public static bool CanWrite()
        {
            try
            {
                string pth = Path.GetDirectoryName(ApplicationHelper.GetAssemblyLocation());
                string f   = Path.Combine(pth, Guid.NewGuid().ToString());
                File.WriteAllText(f, StringTable.TextItem21());
                File.Delete(f);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the dictionary rather than clearing it. Every key, whatever accessor filled it,
        /// is resolved again from the file or defaults on its next read.
        /// </summary>
        public static void ClearCache()
        {
            cache = new ConcurrentDictionary<string, object>();
        }

        /// <summary>
        /// Folds the per-key entries under the StringAt1991 prefix into one IdNamePairMapping
        /// stored under StringAt1992. It runs only when such keys exist and the target key resolves
        /// empty. Each old key's suffix after the prefix becomes the mapping's key pair, and the
        /// prefix part of its value becomes the value pair. Entries where either id is empty are
        /// skipped without a log line. The mapping is saved first; then all old keys, skipped ones
        /// included, are removed.
        /// </summary>
        private static void migrateMultistores()
        {
            // GetKeys scans only the file, so prefixed keys known only from defaults are not
            // migrated.
            var languesPrefixes = Settings.GetKeys(StringTable.StringAt1991());
            if (languesPrefixes.Any() && !Exists(StringTable.StringAt1992()))
            {
                EventLog.Write(StringTable.StringAt1993(), EventLog.EventType.Information);
                var mapping = new IdNamePairMapping();
                foreach (var langPrefix in languesPrefixes)
                {
                    var lpVal = Settings.GetPrefixValue(langPrefix);
                    // Substring by the prefix length takes the suffix; GetKeys returned only keys
                    // starting with that prefix.
                    var lpPair = IdNamePair.Parse(langPrefix.Substring(StringTable.StringAt1991().Length));
                    var kvp = IdNamePair.Parse(lpVal);
                    if (string.IsNullOrEmpty(lpPair.id) || string.IsNullOrEmpty(kvp.id))
                    {
                    }
                    else
                    {
                        EventLog.Write($"{StringTable.StringAt1994()}{langPrefix}{StringTable.StringAt1995()}{lpPair}{StringTable.StringAt1996()}{lpVal}{StringTable.TextItem20()}", EventLog.EventType.Information);
                        mapping.Items.Add(new IdNamePairMapping.IdNamePairMappingItem(lpPair, kvp));
                    }
                }
                Settings.Set(StringTable.StringAt1992(), mapping);
                Settings.Unset(languesPrefixes);
            }
        }

        /// <summary>
        /// Acquires the named mutex, runs the action, and releases in finally, so an exception from
        /// the action still frees the lock. The wait has no timeout: a write blocks until any other
        /// process holding the lock releases it.
        /// </summary>
        private static void useMutex(Action action)
        {
            try
            {
                mtx.WaitOne();
                action();
            }
            finally
            {
                mtx.ReleaseMutex();
            }
        }

        /// <summary>
        /// Runs each migration in turn, each inside its own try/catch, so one failure is logged and
        /// the rest still run. Order matters here. MigrateVatMapping writes the rule list under
        /// StringAt1999, which MigrateSalesDefaultCountry later reads and rewrites.
        /// MigrateKonfigurujUslugeDlaKosztowDostawy reads StringAt2002 before
        /// MigrateFormatGenerujDokumentPlatnosci does.
        /// </summary>
        public static void ApplyMigrations()
        {
            try
            {
                migrateMultistores();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }

            try
            {
                MigrateGratisowekFixedProductsList();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateStockMapping();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateStockMapping_131();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateDaneKontrahentaIdInfo();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateObslugaGratisow();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateKonfigurujUslugeDlaKosztowDostawy();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateStockFilterAvailability();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateVatMapping();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateObslugaKompletow();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateDiscoutOrderLinesToErpUnit();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateDefaultZeroVat();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateFormatGenerujDokumentPlatnosci();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateObslugaGratisowIgnoruj();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }
            try
            {
                MigrateSalesDefaultCountry();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.StringAt1997());
            }

            // The migrations leave typed and object entries in the cache; clearing it makes all
            // later reads start from the saved file.
            ClearCache();
        }
        /// <summary>
        /// Runs only while the StringAt1998 flag reads as 1. It loads the tax rule list, or starts
        /// one containing a single new RegulaPodatkowa when none is stored or the list is empty. It
        /// sets both VAT replacement fields of every rule to UzyjVatERP, saves the list, and
        /// removes the flag so the change is made once.
        /// </summary>
        private static void MigrateSalesDefaultCountry()
        {
            if (GetBool(StringTable.StringAt1998()))
            {
                var regulaPodatkowas = GetObject<RegulaPodatkowa[]>(StringTable.StringAt1999());
                if (regulaPodatkowas is null || !regulaPodatkowas.Any())
                {
                    regulaPodatkowas = new[]
                                       {
                                           new RegulaPodatkowa()
                                       };
                }

                foreach (var regulaPodatkowa in regulaPodatkowas)
                {
                    regulaPodatkowa.ZamienStawkeVAT = RegulaPodatkowa.UzyjVatERP;
                    regulaPodatkowa.ZamienStawkeVATTransport = RegulaPodatkowa.UzyjVatERP;
                }

                Set(StringTable.StringAt1999(), regulaPodatkowas);
                Unset(StringTable.StringAt1998());
            }
        }

        /// <summary>
        /// Moves the old flag to the new key as an int: 1 when the old value reads as 1, 0
        /// otherwise. The int goes through the object overload of Set, so it is stored as its JSON
        /// text.
        /// </summary>
        private static void MigrateObslugaGratisowIgnoruj()
        {
            if (Exists(StringTable.StringAt2000()))
            {
                Set(StringTable.StringAt2001(), GetBool(StringTable.StringAt2000()) ? 1:0);
                Unset(StringTable.StringAt2000());
            }
        }

        /// <summary>
        /// Copies the old value to the new key only when the new key resolves empty; the old key is
        /// left in place.
        /// </summary>
        private static void MigrateFormatGenerujDokumentPlatnosci()
        {
            if (Exists(StringTable.StringAt2002()) && !Exists(StringTable.StringAt2003()))
            {
                Set(StringTable.StringAt2003(), GetString(StringTable.StringAt2002()));
            }
        }

        /// <summary>
        /// Rewrites the value in place to the enum member Tak, formatted with the StringAt1881
        /// format, but only when the stored value equals the StringAt1878 text. Any other value is
        /// left alone.
        /// </summary>
        private static void MigrateDefaultZeroVat()
        {
            if (Exists(StringTable.StringAt2004()) && GetString(StringTable.StringAt2004()) == StringTable.StringAt1878())
            {
                Set(StringTable.StringAt2004(), ConfigEnums.FakturaDetaliczna.Tak.ToString(StringTable.StringAt1881()));
            }
        }



        private static void MigrateDiscoutOrderLinesToErpUnit()
        {
            // The new key has a default, so Exists always finds it; only the file tells whether it
            // is set.
            if (Exists(StringTable.StringAt2005()) && !ExistsOrEmpty(StringTable.StringAt1880()))
            {
                var v = GetString(StringTable.StringAt2005());
                // The old value maps to one of two DataDokumentu members. Any other value sets
                // nothing, yet the old key is still removed below, leaving the new key's default
                // in effect.
                if (v == StringTable.StringAt1878())
                {
                    Set(StringTable.StringAt1880(), ConfigEnums.DataDokumentu.Sprzedaz.ToString(StringTable.StringAt1881()));
                }
                else if (v == StringTable.StringAt1916())
                {
                    Set(StringTable.StringAt1880(), ConfigEnums.DataDokumentu.Dzisiejsza.ToString(StringTable.StringAt1881()));
                }
                Unset(StringTable.StringAt2005());
            }
        }

        /// <summary>
        /// Triggers when either old key is set. The new value comes from the first old key only:
        /// Skladniki when it reads as 1, Komplet otherwise, even if only the second old key exists.
        /// The enum goes through the object overload of Set and is stored as JSON text. Both old
        /// keys are then removed, each in its own locked save.
        /// </summary>
        private static void MigrateObslugaKompletow()
        {
            if (Exists(StringTable.StringAt2006()) || Exists(StringTable.StringAt2007()))
            {
                Set(StringTable.StringAt2008(), GetBool(StringTable.StringAt2006()) ? Sfera.ObslugaKompletow.Skladniki : Sfera.ObslugaKompletow.Komplet);
                Unset(StringTable.StringAt2006());
                Unset(StringTable.StringAt2007());
            }
        }


        /// <summary>
        /// Converts the older per-country VAT mappings into a list of RegulaPodatkowa rules. It
        /// runs only when no rule list exists yet and the old mode key is set. rp is the
        /// home-country rule, holding the single code StringAt2011. other_country covers every
        /// other code from CountryNamesTranslations. The old mode decides whether countries go into
        /// KrajOdbiorcy or KrajPlatnika. Per-country rules are built from four mappings and merged
        /// by equal settings, and the countries they cover are removed from other_country.
        /// </summary>
        private static void MigrateVatMapping()
        {
            if (!Exists(StringTable.StringAt1999()) && Exists(StringTable.StringAt2009()))
            {
                List<RegulaPodatkowa> result = new List<RegulaPodatkowa>();

                RegulaPodatkowa rp = new RegulaPodatkowa();
                // Only the part of the mode value before the separator is parsed; if it does not
                // parse, the mode is Platnik.
                var typOrderLinie = GetEnum(StringTable.StringAt2009(), Sfera.TrybZamowienZagranicznych.Platnik);

                RegulaPodatkowa other_country = new RegulaPodatkowa();
                if (!string.IsNullOrEmpty(GetString(StringTable.StringAt2010())))
                {
                    rp.ZerowaStawkaVAT = IdNamePair.Parse(GetString(StringTable.StringAt2010()));
                }
                if (!string.IsNullOrEmpty(GetString(StringTable.StringAt1913())))
                {
                    other_country.RodzajTransakcjiVat = IdNamePair.Parse(GetString(StringTable.StringAt1913())).id;
                }

                // cdp is a lazy query over the country table. It is enumerated when the rule is
                // filtered or serialized, not here.
                var cdp = CountryNamesTranslations.countryData.Where(i => i.iso_code != StringTable.StringAt2011()).Select(i => i.iso_code);

                if (typOrderLinie is Sfera.TrybZamowienZagranicznych.Odbiorca)
                {
                    other_country.KrajOdbiorcy = cdp;
                    rp.KrajOdbiorcy = new[] {StringTable.StringAt2011()};
                }
                else
                {
                    other_country.KrajPlatnika = cdp;
                    rp.KrajPlatnika = new[] {StringTable.StringAt2011()};
                }

                // The JPK markers are parsed once, and the same array is given to both rp and
                // other_country.
                if (!string.IsNullOrEmpty(GetString(StringTable.StringAt2012())))
                {
                    rp.OznaczenieJPK = GetObject<IdNamePair[]>(StringTable.StringAt2012());
                    other_country.OznaczenieJPK = rp.OznaczenieJPK;
                }

                var vatRate = GetObject<IdNamePairMapping>(StringTable.StringAt2013());
                var vatRateCompany = GetObject<IdNamePairMapping>(StringTable.StringAt2014());
                var zeroVatRate = GetObject<IdNamePairMapping>(StringTable.StringAt2015());
                var zeroVatRateCompany = GetObject<IdNamePairMapping>(StringTable.StringAt2016());
                // more_than_one becomes true when either company mapping has items. Every country
                // then gets separate person and company rules, and getReg marks the person rules
                // with RodzajNabywcy Osoba.
                var more_than_one = false;
                List<string> allCountries = new List<string>();
                if (vatRate?.Items?.Any() == true)
                {
                    allCountries.AddRange(vatRate.Items.Select(i => i.key.id));
                }
                if (vatRateCompany?.Items?.Any() == true)
                {
                    allCountries.AddRange(vatRateCompany.Items.Select(i => i.key.id));
                    more_than_one = true;
                }
                if (zeroVatRate?.Items?.Any() == true)
                {
                    allCountries.AddRange(zeroVatRate.Items.Select(i => i.key.id));
                }
                if (zeroVatRateCompany?.Items?.Any() == true)
                {
                    allCountries.AddRange(zeroVatRateCompany.Items.Select(i => i.key.id));
                    more_than_one = true;
                }

                // A country that appears in several mappings is processed once; Distinct keeps the
                // first-seen order.
                allCountries = new List<string>(allCountries.Distinct());

                List<RegulaPodatkowa> persons = new List<RegulaPodatkowa>();
                List<RegulaPodatkowa> companies = new List<RegulaPodatkowa>();
                if (allCountries.Any())
                {
                    foreach (var s in allCountries)
                    {
                        var regStawkaNormalna = vatRate?.GetValue(s);
                        var regStawkaZerowa = zeroVatRate?.GetValue(s);
                        if (regStawkaNormalna is not null || regStawkaZerowa is not null)
                        {
                            var v = getReg(s, regStawkaNormalna, regStawkaZerowa, ref typOrderLinie, ref more_than_one, rp);
                            persons.Add(v);
                        }
                        // In the company pass, the rule is built from the company mappings and its
                        // buyer type is then overridden from Osoba to Firma.
                        if (more_than_one)
                        {
                            regStawkaNormalna = vatRateCompany?.GetValue(s);
                            regStawkaZerowa = zeroVatRateCompany?.GetValue(s);
                            if (regStawkaNormalna is not null || regStawkaZerowa is not null)
                            {

                                var v = getReg(s, regStawkaNormalna, regStawkaZerowa, ref typOrderLinie, ref more_than_one, rp);
                                v.RodzajNabywcy = Sfera.TypKontrahenta.Firma;
                                companies.Add(v);
                            }
                        }
                    }
                }

                var noCountryOrPersons = new List<RegulaPodatkowa>();
                var noCountryOrCompanies = new List<RegulaPodatkowa>();

                // MergeRule folds rules with identical buyer type, transaction type and both rate
                // ids into one. For example, two person rules for DE and FR whose normal-rate ids
                // match and that have no zero rate become one rule listing DE and FR.
                foreach (var i in persons)
                {
                    MergeRule(i, noCountryOrPersons);
                }

                foreach (var i in companies)
                {
                    MergeRule(i, noCountryOrCompanies);
                }



                // Each country now covered by a merged rule is removed from the catch-all
                // other_country list. Only the list matching the mode was set; the other stays
                // null and is skipped. Except is lazy and is evaluated when Set serializes the
                // rule.
                if (other_country.KrajOdbiorcy is not null)
                {
                    other_country.KrajOdbiorcy = other_country.KrajOdbiorcy.Except(noCountryOrPersons.SelectMany(i => i.KrajOdbiorcy));
                    other_country.KrajOdbiorcy = other_country.KrajOdbiorcy.Except(noCountryOrCompanies.SelectMany(i => i.KrajOdbiorcy));
                }
                if (other_country.KrajPlatnika is not null)
                {
                    other_country.KrajPlatnika = other_country.KrajPlatnika.Except(noCountryOrPersons.SelectMany(i => i.KrajPlatnika));
                    other_country.KrajPlatnika = other_country.KrajPlatnika.Except(noCountryOrCompanies.SelectMany(i => i.KrajPlatnika));
                }

                // The home-country rule is kept only when JPK markers were stored. other_country
                // is always appended last, after the merged person and company rules.
                if (rp.OznaczenieJPK?.Any() is true)
                {
                    result.Add(rp);
                }
                result.AddRange(noCountryOrPersons);
                result.AddRange(noCountryOrCompanies);
                result.Add(other_country);
                // After the rules are saved, StringAt2017 is set to StringAt2018 and the old keys
                // are removed in one batch. The mode key appears twice in that list; the second
                // occurrence finds nothing left to remove.
                Set(StringTable.StringAt1999(), result);
                Set(StringTable.StringAt2017(), StringTable.StringAt2018());
                Unset(new string[]
                      {
                          StringTable.StringAt2009(),
                          StringTable.StringAt1913(),
                          StringTable.StringAt2009(),
                          StringTable.StringAt2012(),
                          StringTable.StringAt2013(),
                          StringTable.StringAt2014(),
                          StringTable.StringAt2015(),
                          StringTable.StringAt2016(),
                      });
            }
        }

        /// <summary>
        /// Builds one rule for the given country, keyed by receiver or payer according to
        /// foreignOrderMode. foreignOrderMode and moreThanOne are passed by ref but never changed
        /// here. The JPK array is shared with sourceRule, not copied.
        /// </summary>
        static RegulaPodatkowa getReg(string country, IdNamePair normalRate, IdNamePair zeroRate, 
                                      ref Sfera.TrybZamowienZagranicznych foreignOrderMode,ref bool moreThanOne, RegulaPodatkowa sourceRule)
        {
            // With a foreignOrderMode other than Odbiorca or Platnik, both country lists stay
            // null.
            RegulaPodatkowa rule = new RegulaPodatkowa();
            if (foreignOrderMode == Sfera.TrybZamowienZagranicznych.Odbiorca)
                rule.KrajOdbiorcy = new[] { country };
            if (foreignOrderMode == Sfera.TrybZamowienZagranicznych.Platnik)
                rule.KrajPlatnika = new[] { country };
            if (zeroRate is not null)
            {
                // The zero-rate pair counts as a true zero rate when its id equals the
                // StringAt1872 text exactly, or matches any of the listed table texts ignoring
                // case. Such a pair goes to ZerowaStawkaVAT; any other pair becomes a VAT
                // replacement in ZamienStawkeVAT.
                var zerowyStakWat = zeroRate.id == StringTable.StringAt1872() ||
                                    string.Compare(zeroRate.id, StringTable.StringAt2039(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.StringAt2040(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.StringAt2041(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.StringAt2042(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.StringAt2043(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.StringAt2044(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.CachedString2045(), true) == 0 ||
                                    string.Compare(zeroRate.id, StringTable.CachedString2046(), true) == 0;
                if (zerowyStakWat)
                {
                    rule.ZerowaStawkaVAT = zeroRate;
                }
                else
                {
                    rule.ZamienStawkeVAT = zeroRate;
                }
            }
            if (normalRate is not null)
            {
                rule.RodzajTransakcjiVat= normalRate.id;
            }
            if (moreThanOne)
            {
                rule.RodzajNabywcy = Sfera.TypKontrahenta.Osoba;
            }
            rule.OznaczenieJPK = sourceRule.OznaczenieJPK;
            return rule;
        }

        /// <summary>
        /// Merges rule i into the first rule in the list with the same buyer type, transaction
        /// type, replacement-rate id and zero-rate id (a null id matches a null id). When none
        /// matches, i itself is appended, so later merges change that same instance in place.
        /// Merged country lists are concatenated and deduplicated. A merged rule then has both
        /// lists set, possibly empty, as lazy Distinct sequences.
        /// </summary>
        internal static void MergeRule(RegulaPodatkowa i, List<RegulaPodatkowa> noCountryOrPersons)
        {
            var cp = noCountryOrPersons.FirstOrDefault(j =>
                                                      {
                                                          var d = j.RodzajNabywcy == i.RodzajNabywcy;
                                                          return d && j.RodzajTransakcjiVat == i.RodzajTransakcjiVat && j.ZamienStawkeVAT?.id == i.ZamienStawkeVAT?.id && j.ZerowaStawkaVAT?.id == i.ZerowaStawkaVAT?.id;
                                                      });
            if (cp is null)
            {
                noCountryOrPersons.Add(i);
            }
            else
            {
                var krajOdbiorcy = new List<string>(cp.KrajOdbiorcy ?? Array.Empty<string>());
                var uKrajPlatnika = new List<string>(cp.KrajPlatnika ?? Array.Empty<string>());
                krajOdbiorcy.AddRange(i.KrajOdbiorcy ?? Array.Empty<string>());
                uKrajPlatnika.AddRange(i.KrajPlatnika ?? Array.Empty<string>());
                cp.KrajOdbiorcy = krajOdbiorcy.Distinct();
                cp.KrajPlatnika = uKrajPlatnika.Distinct();
            }
        }


        /// <summary>
        /// For three filter keys, a value starting with the TextItem20 text is taken as the older
        /// status-list form. ConfigForm.ParsujStatusyZamowien splits it into ids, and each id
        /// becomes an IdNamePair with the id as both id and name. The sequence is stored as JSON
        /// through the object overload of Set. Values not starting with that text are left alone.
        /// </summary>
        private static void MigrateStockFilterAvailability()
        {
            var keys = new[] {StringTable.StringAt2019(), StringTable.StringAt2020(), StringTable.StringAt2021()};
            foreach (var key in keys)
            {
                if (Exists(key))
                {
                    var val = GetString(key);
                    if (!string.IsNullOrEmpty(val) && val.StartsWith(StringTable.TextItem20()))
                    {
                        var p = ConfigForm.ParsujStatusyZamowien(val).Select(i => new IdNamePair(i, i));
                        Set(key, p);
                    }
                }
            }
        }

        /// <summary>
        /// Moves three old boolean flags into fields of the stored ProductFilter. It starts from a
        /// new filter when none is stored or the stored JSON fails to parse. Each flag that reads
        /// as 1 sets its field to true; fields are never cleared. The filter is logged and saved,
        /// and the flags removed, only when at least one flag is set; with all flags at 0 or
        /// absent, nothing is written.
        /// </summary>
        private static void MigrateGratisowekFixedProductsList()
        {
            ProductFilter prev = GetObject<ProductFilter>(StringTable.StringAt2022());
            if (prev is null)
            {
                prev = new ProductFilter();
            }
            if (GetBool(StringTable.StringAt2023()))                                                   prev.SklepInternetowy  = true;
            if (GetBool(StringTable.StringAt2024()))                                                   prev.SerwisAukcyjny    = true;
            if (GetBool(StringTable.StringAt2025()))                                                   prev.SprzedazMobilna   = true;
            if (GetBool(StringTable.StringAt2023()) || GetBool(StringTable.StringAt2024()) 
                                                    || GetBool(StringTable.StringAt2025()))
            {
                EventLog.Write($"{StringTable.StringAt2026()}{prev}", EventLog.EventType.Information);
                Set(StringTable.StringAt2022(), prev);
                Unset(new[]
                      {
                          StringTable.StringAt2023(), 
                          StringTable.StringAt2024(), 
                          StringTable.StringAt2025()
                      });
            }
        }

        /// <summary>
        /// A non-empty value that does not start with the StringAt2028 text is treated as the older
        /// string form. It is parsed by StockMapping._DeserializeFromString and stored back under
        /// the same key as JSON.
        /// </summary>
        private static void MigrateStockMapping()
        {
            var stockMapping = GetString(StringTable.StringAt2027());
            if (!string.IsNullOrEmpty(stockMapping) && !stockMapping.StartsWith(StringTable.StringAt2028()))
            {
                EventLog.Write(StringTable.StringAt2029() + stockMapping, EventLog.EventType.Information);

                var sm = StockMapping._DeserializeFromString(stockMapping);
                Set(StringTable.StringAt2027(), sm);
            }
        }

        /// <summary>
        /// Renames the key: the raw string is logged, the old key removed, and the same text stored
        /// under StringAt2032. Because of the Exists check, this runs only when the old key
        /// resolves non-empty.
        /// </summary>
        private static void MigrateStockMapping_131()
        {
            if (Exists(StringTable.StringAt2030()))
            {

                var old=GetString(StringTable.StringAt2030());
                EventLog.Write(StringTable.StringAt2031() + old + StringTable.TextItem20(),EventLog.EventType.Information);
                Unset(StringTable.StringAt2030());
                Set(StringTable.StringAt2032(), old);
            }
        }

        /// <summary>
        /// Drops the stored value when any character is not a digit, so the default applies on
        /// later reads. This key has an entry in the default table, so Exists can be true from the
        /// default alone. In that case Unset finds nothing in the file and saves nothing.
        /// char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        private static void MigrateDaneKontrahentaIdInfo()
        {
            if (Exists(StringTable.StringAt1888()))
            {
                var old=GetString(StringTable.StringAt1888());
                if (old.Any(i => !char.IsDigit(i)))
                {
                    EventLog.Write(StringTable.StringAt2033() + old + StringTable.TextItem20(), EventLog.EventType.Information);
                    Unset(StringTable.StringAt1888());
                }
            }
        }
        /// <summary>
        /// Reads the old flag. When it is 1, the new key gets the Pomin member formatted with
        /// StringAt1881; otherwise the new key is left as it is. The old key is removed in both
        /// cases.
        /// </summary>
        private static void MigrateObslugaGratisow()
        {
            if (Exists(StringTable.StringAt2034()))
            {
                var old=GetBool(StringTable.StringAt2034());
                EventLog.Write($"{StringTable.StringAt2035()}{old}{StringTable.TextItem20()}", EventLog.EventType.Information);
                if (old)
                {
                    Set(StringTable.StringAt2036(), ConfigEnums.ObslugaGratisow.Pomin.ToString(StringTable.StringAt1881()));
                }
                Unset(StringTable.StringAt2034());
            }
        }
        /// <summary>
        /// Copies the StringAt2002 value to StringAt2037 only when the StringAt2038 flag reads as 1
        /// and the target resolves empty; the source key stays.
        /// </summary>
        private static void MigrateKonfigurujUslugeDlaKosztowDostawy()
        {
            if (Exists(StringTable.StringAt2002()) && !Exists(StringTable.StringAt2037()) && GetBool(StringTable.StringAt2038()))
            {
                Set(StringTable.StringAt2037(), GetString(StringTable.StringAt2002()));
            }
        }

        /// <summary>
        /// Members carry the implicit values 0 and 1 in declaration order. When read through
        /// GetEnum, Enum.TryParse accepts either the member name or that number.
        /// </summary>
        public enum WystawianieFvDoPa
        {
            TylkoParagon,
            NajpierwFakturaPotemParagon
        }
    }
}
