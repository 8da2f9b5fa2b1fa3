namespace App.Erp.Sync {
    
    /// <summary>
    /// Auto-Generated Class for configuration. Do not change.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.12.0.0")]
    internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase {
        
        public static AppSettings Default {
            	get {
                	return defaultInstance;
            	}
        }

        public AppSettings() {
        }
        
        private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.SettingsBase.Synchronized(new AppSettings())));
    }
}
