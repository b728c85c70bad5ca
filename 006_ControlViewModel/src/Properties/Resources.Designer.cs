namespace Control.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Control.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The macro failed to run.
        /// </summary>
        internal static string MacroFailedToRun {
            get {
                return ResourceManager.GetString("MacroFailedToRun", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The run macro command could not be sent.
        /// </summary>
        internal static string RunMacroCommandFailedToSend {
            get {
                return ResourceManager.GetString("RunMacroCommandFailedToSend", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The run preset command could not be sent.
        /// </summary>
        internal static string RunPresetCommandFailedToSend {
            get {
                return ResourceManager.GetString("RunPresetCommandFailedToSend", resourceCulture);
            }
        }
    }
}
