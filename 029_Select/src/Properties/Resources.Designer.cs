namespace Select.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Select.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Button_Browse {
            get {
                return ResourceManager.GetString("Button_Browse", resourceCulture);
            }
        }
        
        public static string Button_Connect {
            get {
                return ResourceManager.GetString("Button_Connect", resourceCulture);
            }
        }
        
        public static string Button_Locate {
            get {
                return ResourceManager.GetString("Button_Locate", resourceCulture);
            }
        }
        
        public static string Button_New {
            get {
                return ResourceManager.GetString("Button_New", resourceCulture);
            }
        }
        
        public static string Button_Open {
            get {
                return ResourceManager.GetString("Button_Open", resourceCulture);
            }
        }
        
        public static string CM_Connect {
            get {
                return ResourceManager.GetString("CM_Connect", resourceCulture);
            }
        }
        
        public static string CM_ConnectMRU {
            get {
                return ResourceManager.GetString("CM_ConnectMRU", resourceCulture);
            }
        }
        
        public static string CM_OpenMRU {
            get {
                return ResourceManager.GetString("CM_OpenMRU", resourceCulture);
            }
        }
        
        public static string CM_RemoveAllMRU {
            get {
                return ResourceManager.GetString("CM_RemoveAllMRU", resourceCulture);
            }
        }
        
        public static string CM_RemoveMRU {
            get {
                return ResourceManager.GetString("CM_RemoveMRU", resourceCulture);
            }
        }
        
        public static string ConnectionHistory {
            get {
                return ResourceManager.GetString("ConnectionHistory", resourceCulture);
            }
        }
        
        public static string Header_Devices {
            get {
                return ResourceManager.GetString("Header_Devices", resourceCulture);
            }
        }
        
        public static string Header_DeviceStatus {
            get {
                return ResourceManager.GetString("Header_DeviceStatus", resourceCulture);
            }
        }
        
        public static string Header_Discovered {
            get {
                return ResourceManager.GetString("Header_Discovered", resourceCulture);
            }
        }
        
        public static string Header_IPAddress {
            get {
                return ResourceManager.GetString("Header_IPAddress", resourceCulture);
            }
        }
        
        public static string Header_MRU_File {
            get {
                return ResourceManager.GetString("Header_MRU_File", resourceCulture);
            }
        }
        
        public static string Header_MRU_Number {
            get {
                return ResourceManager.GetString("Header_MRU_Number", resourceCulture);
            }
        }
        
        public static string Header_Name {
            get {
                return ResourceManager.GetString("Header_Name", resourceCulture);
            }
        }
        
        public static string Header_Recent {
            get {
                return ResourceManager.GetString("Header_Recent", resourceCulture);
            }
        }
        
        public static string Header_SolutionFile {
            get {
                return ResourceManager.GetString("Header_SolutionFile", resourceCulture);
            }
        }
        
        public static string Header_SpecifyIP {
            get {
                return ResourceManager.GetString("Header_SpecifyIP", resourceCulture);
            }
        }
        
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NetworkLocate {
            get {
                return ResourceManager.GetString("NetworkLocate", resourceCulture);
            }
        }
        
        public static string Title_Authenticate {
            get {
                return ResourceManager.GetString("Title_Authenticate", resourceCulture);
            }
        }
        
        public static string UnconfiguredDevices {
            get {
                return ResourceManager.GetString("UnconfiguredDevices", resourceCulture);
            }
        }
        
        public static string UnknownDevice {
            get {
                return ResourceManager.GetString("UnknownDevice", resourceCulture);
            }
        }
    }
}
