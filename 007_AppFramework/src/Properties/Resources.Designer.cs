namespace AppFramework.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AppFramework.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About....
        /// </summary>
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap AddConfigurationImage {
            get {
                object obj = ResourceManager.GetObject("AddConfigurationImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AddPresetImage {
            get {
                object obj = ResourceManager.GetObject("AddPresetImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string AdminSettings {
            get {
                return ResourceManager.GetString("AdminSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string CloseDocument {
            get {
                return ResourceManager.GetString("CloseDocument", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CommitImage {
            get {
                object obj = ResourceManager.GetObject("CommitImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commit.
        /// </summary>
        internal static string CommitSDF {
            get {
                return ResourceManager.GetString("CommitSDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Configuration.
        /// </summary>
        internal static string ConfigNew {
            get {
                return ResourceManager.GetString("ConfigNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect.
        /// </summary>
        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ConnectImage {
            get {
                object obj = ResourceManager.GetObject("ConnectImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device.
        /// </summary>
        internal static string Default_DeviceName {
            get {
                return ResourceManager.GetString("Default_DeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Solution.
        /// </summary>
        internal static string Default_SolutionName {
            get {
                return ResourceManager.GetString("Default_SolutionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device.
        /// </summary>
        internal static string DeviceHeader {
            get {
                return ResourceManager.GetString("DeviceHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect.
        /// </summary>
        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DisconnectImage {
            get {
                object obj = ResourceManager.GetObject("DisconnectImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string ErrorDlgTitle {
            get {
                return ResourceManager.GetString("ErrorDlgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string ExitApp {
            get {
                return ResourceManager.GetString("ExitApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Igor's Laboratory.
        /// </summary>
        internal static string IgorsLaboratory {
            get {
                return ResourceManager.GetString("IgorsLaboratory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        internal static string InfoInfo {
            get {
                return ResourceManager.GetString("InfoInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An item with this name already exists. Please enter a different name..
        /// </summary>
        internal static string ItemNameAlreadyExistsError {
            get {
                return ResourceManager.GetString("ItemNameAlreadyExistsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Live Management.
        /// </summary>
        internal static string LiveMgt {
            get {
                return ResourceManager.GetString("LiveMgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locale.
        /// </summary>
        internal static string Locale {
            get {
                return ResourceManager.GetString("Locale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to en-US.
        /// </summary>
        internal static string Locale_en_US {
            get {
                return ResourceManager.GetString("Locale_en_US", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to es-ES.
        /// </summary>
        internal static string Locale_es_ES {
            get {
                return ResourceManager.GetString("Locale_es_ES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to fr-FR.
        /// </summary>
        internal static string Locale_fr_FR {
            get {
                return ResourceManager.GetString("Locale_fr_FR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M/P Dashboard.
        /// </summary>
        internal static string MPDashboard {
            get {
                return ResourceManager.GetString("MPDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _File.
        /// </summary>
        internal static string Menu_File_Section {
            get {
                return ResourceManager.GetString("Menu_File_Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Help.
        /// </summary>
        internal static string Menu_Help_Section {
            get {
                return ResourceManager.GetString("Menu_Help_Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name Error.
        /// </summary>
        internal static string NameErrDlgTitle {
            get {
                return ResourceManager.GetString("NameErrDlgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        internal static string NewDocument {
            get {
                return ResourceManager.GetString("NewDocument", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap NewSolutionImage {
            get {
                object obj = ResourceManager.GetObject("NewSolutionImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        internal static string OpenDocument {
            get {
                return ResourceManager.GetString("OpenDocument", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap OpenSolutionImage {
            get {
                object obj = ResourceManager.GetObject("OpenSolutionImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OpenStack.
        /// </summary>
        internal static string OpenStackFile {
            get {
                return ResourceManager.GetString("OpenStackFile", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap OpenStackSolutionImage {
            get {
                object obj = ResourceManager.GetObject("OpenStackSolutionImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Preset.
        /// </summary>
        internal static string PresetNew {
            get {
                return ResourceManager.GetString("PresetNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        internal static string SaveAsDocument {
            get {
                return ResourceManager.GetString("SaveAsDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SaveCopyToLocal.
        /// </summary>
        internal static string SaveCopyToLocal {
            get {
                return ResourceManager.GetString("SaveCopyToLocal", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SaveCopyToLocalImage {
            get {
                object obj = ResourceManager.GetObject("SaveCopyToLocalImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string SaveDocument {
            get {
                return ResourceManager.GetString("SaveDocument", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SaveSolutionImage {
            get {
                object obj = ResourceManager.GetObject("SaveSolutionImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        internal static string SelectHeader {
            get {
                return ResourceManager.GetString("SelectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stack Settings.
        /// </summary>
        internal static string StackSettings {
            get {
                return ResourceManager.GetString("StackSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        internal static string SysHome {
            get {
                return ResourceManager.GetString("SysHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resources.
        /// </summary>
        internal static string SysResources {
            get {
                return ResourceManager.GetString("SysResources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.
        /// </summary>
        internal static string SystemHeader {
            get {
                return ResourceManager.GetString("SystemHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        internal static string TheConfiguration {
            get {
                return ResourceManager.GetString("TheConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unrecoverable error has occurred. The application will now close..
        /// </summary>
        internal static string UnrecoverableError {
            get {
                return ResourceManager.GetString("UnrecoverableError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preset.
        /// </summary>
        internal static string Default_PresetName {
            get {
                return ResourceManager.GetString("Default_PresetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be opened..
        /// </summary>
        internal static string FileOpenError {
            get {
                return ResourceManager.GetString("FileOpenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system file from the device could not be loaded..
        /// </summary>
        internal static string SDFImportFailed {
            get {
                return ResourceManager.GetString("SDFImportFailed", resourceCulture);
            }
        }
    }
}
