/*
 * Holds one hook found in a plugin DLL: its name, the reflected method, the object to call it on,
 * and the DLL path. PluginManager creates these in LoadPlugins, filters them by Name to pick a
 * hook, and calls Method.Invoke on ClassInstance; DllName is shortened to a bare file name only
 * when the loaded plugins are listed.
 */
using System.Diagnostics;
using System.Reflection;
namespace SOLVONIX
{
    /// <summary>
    /// Metoda pluginu
    /// </summary>
    public class PluginMethod
    {
        /// <summary>
        /// Hides the backing fields in the debugger, so only the public properties show when an
        /// instance is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MethodInfo method;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object classInstance;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dllName;
        /// <summary>
        /// Nazwa metody pluginu
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// Metoda pluginu
        /// </summary>
        public MethodInfo Method
        {
            get
            {
                return this.method;
            }
            set
            {
                this.method = value;
            }
        }
        /// <summary>
        /// Instancja klasy pluginu
        /// </summary>
        public object ClassInstance
        {
            get
            {
                return this.classInstance;
            }
            set
            {
                this.classInstance = value;
            }
        }
        /// <summary>
        /// Nazwa pliku dll pluginu
        /// </summary>
        public string DllName
        {
            get
            {
                return this.dllName;
            }
            set
            {
                this.dllName = value;
            }
        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Name">Nazwa</param>
        /// <param name="Method">Metoda</param>
        /// <param name="ClassInstance">Instancja klasy</param>
        /// <param name="DllName">Plik dll</param>
        public PluginMethod(string Name, MethodInfo Method, object ClassInstance, string DllName)
        {
            // Assigns through the setters, so the fields hold exactly the values passed in;
            // PluginManager passes a method already found non-null by GetMethod, the instance it
            // created for that type, and the full path of the DLL.
            this.Name = Name;
            this.Method = Method;
            this.ClassInstance = ClassInstance;
            this.DllName = DllName;
        }
    }
}
