/*
 * Exposes two read-only, application-scoped addresses through one shared, synchronized settings
 * instance. Each property reads its value by key from ApplicationSettingsBase, which returns the
 * declared default when the configuration file has no entry.
 */
namespace LorbeTor
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class GeneralSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized returns a thread-safe wrapper, and Default hands out this one wrapper every
        /// time.
        /// </summary>
        private static GeneralSettings defaultInstance = ((GeneralSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new GeneralSettings())));
        
        public static GeneralSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope makes the value read-only at run time. The indexer key must match the
        /// property name exactly.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ec.europa.eu/taxation_customs/vies/rest-api")]
        public string ViesAddress {
            get {
                return ((string)(this["ViesAddress"]));
            }
        }
        
        /// <summary>
        /// The licence server that Commands.Connexo asks for the licence.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8088/license")]
        public string LicenseServerAddress {
            get {
                return ((string)(this["LicenseServerAddress"]));
            }
        }
    }
}
