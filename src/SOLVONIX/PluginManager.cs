/*
 * Loads plugin DLLs from a Plugins folder beside the application assembly and lets the rest of the
 * program call four fixed hook methods on them. LoadPlugins scans each DLL, creates one instance
 * of every type it can construct, and records each known hook that the type declares with the
 * exact expected parameter types as a PluginMethod in a shared list. Each hook wrapper then
 * filters that list by name and invokes every match in the order it was registered. LoadPlugins
 * must run first; until then every wrapper returns its input (or null) unchanged and MethodExists
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SOLVONIX
{
    /// <summary>
    /// Marked obsolete, so the compiler warns at each place that uses this class.
    /// </summary>
    [Obsolete]
    public class PluginManager
    {
        /// <summary>
        /// Full path of the Plugins directory, fixed at construction from the assembly directory
        /// reported by EventLog.GetAssemblyDir.
        /// </summary>
        private readonly string pluginsPath;
        /// <summary>
        /// Every hook found by LoadPlugins, in the order found; one type can add several entries
        /// that share one instance, and several DLLs can add entries with the same name, all of
        /// which get called.
        /// </summary>
        private List<PluginMethod> PluginsMethods;

        public PluginManager()
        {
            this.pluginsPath = System.IO.Path.Combine(EventLog.GetAssemblyDir(), "Plugins");
            this.PluginsMethods = new List<PluginMethod>();
        }

        /// <summary>
        /// Sprawdza czy metoda o podanej nazwie jest załadowana.
        /// </summary>
        /// <param name="methodName">Nazwa metody</param>
        /// <returns></returns>
        public bool MethodExists(string methodName)
        {
            // Exact, case-sensitive comparison against the hook names registered in LoadPlugins,
            // so this stays false until LoadPlugins has found a matching method.
            return this.PluginsMethods.Where(b => b.Name == methodName).Any();
        }

        /// <summary>
        /// Zwraca string z wczytanymi DLL-kami i zwróconymi klasami.
        /// </summary>
        /// <returns></returns>
        public string GetLoadedPlugins()
        {
            // Builds "file name/hook name" entries joined with semicolons; for example two hooks
            // in C:\App\Plugins\a.dll give "a.dll/SetProductStatus;a.dll/ParseOrderShippingInfo",
            // and an empty list gives an empty string.
            List<string> list = new List<string>();
            foreach (PluginMethod pluginMethod in this.PluginsMethods)
            {
                list.Add(string.Format("{0}/{1}", System.IO.Path.GetFileName(pluginMethod.DllName), pluginMethod.Name));
            }
            return string.Join(";", list);
        }

        /// <summary>
        /// Ładowanie wszystkich dllek z folderu Plugins w katalogu SubSync2.exe
        /// </summary>
        public void LoadPlugins()
        {
            EventLog.Write(string.Format("Szukam pluginów w: {0}", this.pluginsPath), EventLog.EventType.Information);
            // Types already seen during this call; a type that appears again is reported as an
            // error and skipped instead of having its hooks registered twice.
            List<Type> list = new List<Type>();
            // When the folder does not exist nothing is loaded and nothing is logged beyond the
            // search message above. Found hooks are appended to PluginsMethods, which nothing here
            // clears.
            if (System.IO.Directory.Exists(this.pluginsPath))
            {
                try
                {
                    string[] files = System.IO.Directory.GetFiles(this.pluginsPath, "*.dll");
                    foreach (string dllPath in files)
                    {
                        EventLog.Write(string.Format("Znaleziono DLL-kę {0}", dllPath), EventLog.EventType.Information);
                        // Each DLL has its own try, so a file that fails to load or whose types
                        // cannot be listed is logged and the scan moves on to the next file.
                        try
                        {
                            Assembly assembly = Assembly.LoadFrom(dllPath);
                            Type[] types = assembly.GetTypes();
                            Type[] array = types;
                            foreach (Type type in array)
                            {
                                try
                                {
                                    if (list.Contains(type))
                                    {
                                        throw new Exception(string.Format("W plugin folder znajduje się co najmniej jedna klasa o takiej samej nazwie ({0}) w pliku {1}", type.ToString(), dllPath));
                                    }
                                    // The type is recorded before it is constructed, so a type
                                    // whose constructor fails still counts as seen.
                                    list.Add(type);
                                    // Needs a public parameterless constructor; for abstract
                                    // types, interfaces or types without one this throws, the
                                    // per-type catch logs it and none of that type's hooks are
                                    // registered. This one instance serves every hook found on the
                                    // type.
                                    object classInstance = Activator.CreateInstance(type, new object[0]);
                                    MethodInfo methodInfo = null;
                                    string methodName = "ExportAttributesFromPW";
                                    // Each lookup has its own empty catch, so a failure looking up
                                    // one hook does not stop the remaining hooks on the same type
                                    // from being checked.
                                    try
                                    {
                                        // GetMethod with a type array matches only a public method
                                        // whose parameters are exactly Product and SqlSrv in that
                                        // order; any other signature returns null and the hook is
                                        // silently not registered.
                                        methodInfo = type.GetMethod(methodName, new System.Type[] { typeof(Broker.BrokerTypes.Product), typeof(SqlSrv) });
                                        if (methodInfo != null)
                                        {
                                            this.PluginsMethods.Add(new PluginMethod(methodName, methodInfo, classInstance, dllPath));
                                            EventLog.Write(string.Format("Załadowano metodę pluginu {0}", methodName), EventLog.EventType.Information);
                                        }
                                    }
                                    catch { }

                                    methodName = "SetProductStatus";
                                    try
                                    {
                                        methodInfo = type.GetMethod(methodName, new System.Type[] { typeof(Broker.BrokerTypes.Product), typeof(SqlSrv) });
                                        if (methodInfo != null)
                                        {
                                            this.PluginsMethods.Add(new PluginMethod(methodName, methodInfo, classInstance, dllPath));
                                            EventLog.Write(string.Format("Załadowano metodę pluginu {0}", methodName), EventLog.EventType.Information);
                                        }
                                    }
                                    catch { }

                                    methodName = "ParseOrderShippingInfo";
                                    try
                                    {
                                        // Matches only a public method taking exactly one Order
                                        // array.
                                        methodInfo = type.GetMethod(methodName, new System.Type[] { typeof(Broker.BrokerTypes.Order[]) });
                                        if (methodInfo != null)
                                        {
                                            this.PluginsMethods.Add(new PluginMethod(methodName, methodInfo, classInstance, dllPath));
                                            EventLog.Write(string.Format("Załadowano metodę pluginu {0}", methodName), EventLog.EventType.Information);
                                        }
                                    }
                                    catch { }

                                    methodName = "AktualizacjaZwrotnaBefore";
                                    try
                                    {
                                        // Matches only a public method taking a Sfera and a
                                        // Windows Forms Form, in that order.
                                        methodInfo = type.GetMethod(methodName, new System.Type[] { typeof(Sfera), typeof(Form) });
                                        if (methodInfo != null)
                                        {
                                            this.PluginsMethods.Add(new PluginMethod(methodName, methodInfo, classInstance, dllPath));
                                            EventLog.Write(string.Format("Załadowano metodę pluginu {0}", methodName), EventLog.EventType.Information);
                                        }
                                    }
                                    catch { }
                                }
                                catch (Exception ex)
                                {
                                    // A failure for a single type, such as a duplicate or a failed
                                    // construction, is logged and the loop continues with the next
                                    // type in the same DLL.
                                    EventLog.Write(ex, null);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached when listing the folder's files fails; the whole scan ends after
                    // logging.
                    EventLog.Write(ex, null);
                }
            }
        }
        /// <summary>
        /// Wywołanie metod pluginów do zmapowania pól atrybutu do przesłania w produkcie
        /// </summary>
        /// <param name="product">Produkt</param>
        /// <returns></returns>
        public Broker.BrokerTypes.Product ExportAttributesFromPW(Broker.BrokerTypes.Product product, SqlSrv sqlSrv)
        {
            // Chains every registered ExportAttributesFromPW in registration order: each call
            // receives the product returned by the previous one, so a plugin that returns null
            // hands null to the next plugin and to the caller.
            List<PluginMethod> list = this.PluginsMethods.Where(c => c.Name == "ExportAttributesFromPW").ToList();
            if (list.Count > 0)
            {
                foreach (PluginMethod pluginMethod in list)
                {
                    try
                    {
                        // Invoke wraps an exception thrown inside the plugin in a
                        // TargetInvocationException, so the logged message is that wrapper's text
                        // rather than the plugin's own.
                        product = (Broker.BrokerTypes.Product)pluginMethod.Method.Invoke(pluginMethod.ClassInstance, new object[] { product, sqlSrv });
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(string.Format("Błąd uruchomienia metody \"ExportAttributesFromPW\". Klasa: {0}, Plugin: {1}, Exception:{2}, {3}", new object[]
						{
							pluginMethod.ClassInstance,
							pluginMethod.DllName,
							ex.Message,
							ex.StackTrace
						}), EventLog.EventType.Information);
                        // Rethrows after logging, so the first failing plugin ends the chain,
                        // later plugins do not run and the caller receives no product.
                        throw;
                    }
                }
            }
            // With no registered plugins the product passed in is returned unchanged.
            return product;
        }
        /// <summary>
        /// Wywołanie metod pluginów do ustalenia statusu aktywności produktu
        /// </summary>
        /// <param name="product">Produkt</param>
        /// <returns></returns>
        public Broker.BrokerTypes.Product SetProductStatus(Broker.BrokerTypes.Product product, SqlSrv sqlSrv)
        {
            // Same chaining as ExportAttributesFromPW: the product returned by each
            // SetProductStatus plugin is the one passed to the next.
            List<PluginMethod> list = this.PluginsMethods.Where(c => c.Name == "SetProductStatus").ToList();
            if (list.Count > 0)
            {
                foreach (PluginMethod pluginMethod in list)
                {
                    try
                    {
                        product = (Broker.BrokerTypes.Product)pluginMethod.Method.Invoke(pluginMethod.ClassInstance, new object[] { product, sqlSrv });
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(string.Format("Błąd uruchomienia metody \"SetProductStatus\". Klasa: {0}, Plugin: {1}, Exception:{2}, {3}", new object[]
						{
							pluginMethod.ClassInstance,
							pluginMethod.DllName,
							ex.Message,
							ex.StackTrace
						}), EventLog.EventType.Information);
                        throw;
                    }
                }
            }
            return product;
        }
        /// <summary>
        /// Wywołanie metod pluginów do zmapowania z pól numeru przesyłki do pól tablicy zamówień
        /// </summary>
        /// <param name="orders">Zamówienie</param>
        /// <returns></returns>
        public Broker.BrokerTypes.Order[] ParseOrderShippingInfo(Broker.BrokerTypes.Order[] orders)
        {
            // Each plugin receives the whole array returned by the previous plugin, so one plugin
            // may replace or reorder it for the plugins after it.
            List<PluginMethod> list = this.PluginsMethods.Where(c => c.Name == "ParseOrderShippingInfo").ToList();
            if (list.Count > 0)
            {
                foreach (PluginMethod pluginMethod in list)
                {
                    try
                    {
                        orders = (Broker.BrokerTypes.Order[])pluginMethod.Method.Invoke(pluginMethod.ClassInstance, new object[] { orders });
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(string.Format("Błąd uruchomienia metody \"ParseOrderShippingInfo\". Klasa: {0}, Plugin: {1}, Exception:{2}, {3}", new object[]
						{
							pluginMethod.ClassInstance,
							pluginMethod.DllName,
							ex.Message,
							ex.StackTrace
						}), EventLog.EventType.Information);
                        // As with the product hooks, the first failure is logged and rethrown and
                        // ends the chain.
                        throw;
                    }
                }
            }
            return orders;
        }
        /// <summary>
        /// Wywołanie metod pluginów przed powiązaniem dokumentów na zamówieniu
        /// </summary>
        /// <param name="sfera">Sfera</param>
        /// <returns></returns>
        public Broker.BrokerTypes.CommandResults AktualizacjaZwrotnaBefore(Sfera sfera, Form parent)
        {
            // Stays null when no AktualizacjaZwrotnaBefore plugin is registered, and that null is
            // returned.
            Broker.BrokerTypes.CommandResults cr = null;
            List<PluginMethod> list = this.PluginsMethods.Where(c => c.Name == "AktualizacjaZwrotnaBefore").ToList();
            if (list.Count > 0)
            {
                foreach (PluginMethod pluginMethod in list)
                {
                    try
                    {
                        // Every plugin gets the same sfera and parent; results are not chained,
                        // and each assignment overwrites cr, so only the last plugin's result
                        // reaches the caller.
                        cr = (Broker.BrokerTypes.CommandResults)pluginMethod.Method.Invoke(pluginMethod.ClassInstance, new object[] { sfera, parent });
                    }
                    catch (TargetInvocationException ex)
                    {
                        EventLog.Write(string.Format("Błąd uruchomienia metody \"AktualizacjaZwrotnaBefore\". Klasa: {0}, Plugin: {1}, Exception:{2}, {3}", new object[]
                        {
                            pluginMethod.ClassInstance,
                            pluginMethod.DllName,
                            ex.Message,
                            ex.StackTrace
                        }), EventLog.EventType.Information);
                        throw;
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(string.Format("Błąd uruchomienia metody \"AktualizacjaZwrotnaBefore\". Klasa: {0}, Plugin: {1}, Exception:{2}, {3}", new object[]
						{
                            pluginMethod.ClassInstance,
                            pluginMethod.DllName,
                            ex.Message,
                            ex.StackTrace
                        }), EventLog.EventType.Information);
                        throw;
                    }
                }
            }
            return cr;
        }
    }
}
