/*
 * Identifies every navigation entry used by the menus, toolbar and sidebar. Most entries carry a
 * plain Description and a LocalizableDescription that names a resource key together with the
 * Resources type. Separator and SubMenu are structural markers that the style and template
 * selectors test for in order to pick a different look. Configuration and Preset carry no
 * description attributes, and the sidebar selector gives each of them a dedicated template. Values
 * are implicit and sequential, so inserting a member renumbers every member after it.
 */
using Common.Attributes;
using AppFramework.Properties;
using System.ComponentModel;

namespace AppFramework.Enumerations
{
    public enum ENavigationItem
    {
        None,
        /// <summary>
        /// The menu style selector and the toolbar template selector both test for this member and
        /// draw it as a separator.
        /// </summary>
        Separator,
        /// <summary>
        /// Gets menuSubmenuStyle in the menu style selector.
        /// </summary>
        SubMenu,

        // File
        [Description("New")]
        [LocalizableDescription("NewDocument", typeof(Resources))]
        NewDocument,
        [Description("Open")]
        [LocalizableDescription("OpenDocument", typeof(Resources))]
        OpenDocument,
        /// <summary>
        /// The resource key "OpenStackFile" differs from the member name; keys must match what
        /// Resources defines, not the enum name.
        /// </summary>
        [Description("OpenStack")]
        [LocalizableDescription("OpenStackFile", typeof(Resources))]
        OpenStack,
        [Description("Close")]
        [LocalizableDescription("CloseDocument", typeof(Resources))]
        CloseDocument,
        [Description("Save")]
        [LocalizableDescription("SaveDocument", typeof(Resources))]
        SaveDocument,
        [Description("Save As")]
        [LocalizableDescription("SaveAsDocument", typeof(Resources))]
        SaveAsDocument,

        // Help
        [Description("About...")]
        [LocalizableDescription("About", typeof(Resources))]
        About,
        /// <summary>
        /// The resource key here is "CommitSDF", not "Commit".
        /// </summary>
        [Description("Commit")]
        [LocalizableDescription("CommitSDF", typeof(Resources))]
        Commit,
        [Description("SaveCopyToLocal")]
        [LocalizableDescription("SaveCopyToLocal", typeof(Resources))]
        SaveCopyToLocal,
        [Description("Connect")]
        [LocalizableDescription("Connect", typeof(Resources))]
        Connect,
        [Description("Disconnect")]
        [LocalizableDescription("Disconnect", typeof(Resources))]
        Disconnect,
        
        // Locale
        [Description("Locale")]
        [LocalizableDescription("Locale", typeof(Resources))]
        Locale,
        /// <summary>
        /// For the locale entries, Description holds the culture name, while the displayed text
        /// comes from the resource key.
        /// </summary>
        [Description("en-US")]
        [LocalizableDescription("Locale_en_US", typeof(Resources))]
        Locale_en_US,
        [Description("fr-FR")]
        [LocalizableDescription("Locale_fr_FR", typeof(Resources))]
        Locale_fr_FR,
        [Description("es-ES")]
        [LocalizableDescription("Locale_es_ES", typeof(Resources))]
        Locale_es_ES,
        [Description("Help")]
        [LocalizableDescription("Help", typeof(Resources))]
        Help,

        // File/Exit
        [Description("Exit")]
        [LocalizableDescription("ExitApp", typeof(Resources))]
        ExitApp,

        //======================
        // navigation panel

        // config nav bar items
        [Description("Home")]
        [LocalizableDescription("SysHome", typeof(Resources))]
        SysHome,
        [Description("Stack Settings")]
        [LocalizableDescription("StackSettings", typeof(Resources))]
        StackSettings,
        [Description("Resources")]
        [LocalizableDescription("SysResources", typeof(Resources))]
        SysResources,
        // config nav bar items

        // select nav bar items
        Configuration,
        /// <summary>
        /// The sidebar draws this with the add-button template, and the image converter maps it to
        /// AddConfigurationImage.
        /// </summary>
        [Description("New Configuration")]
        [LocalizableDescription("ConfigNew", typeof(Resources))]
        ConfigNew,
        [Description("Templates...")]
        [LocalizableDescription("Templates", typeof(Resources))]
        Templates,
        /// <summary>
        /// Has no description attributes; the sidebar gives it sidebarPresetDataTemplate.
        /// </summary>
        Preset,
        /// <summary>
        /// Has an image mapping, but the sidebar draws it with the normal template, not the
        /// add-button one.
        /// </summary>
        [Description("New Preset")]
        [LocalizableDescription("PresetNew", typeof(Resources))]
        PresetNew,
        /// <summary>
        /// The resource key is "LiveMgt", not the member name.
        /// </summary>
        [Description("Live Management")]
        [LocalizableDescription("LiveMgt", typeof(Resources))]
        LiveManagement,
        // select nav bar items

        // Options
        [Description("Options")]
        [LocalizableDescription("Options", typeof(Resources))]
        Options,

        // Info nav bar items
        [Description("Info")]
        [LocalizableDescription("InfoInfo", typeof(Resources))]
        InfoInfo,
        // Info nav bar items

        // Admin nav bar items
        [Description("Settings")]
        [LocalizableDescription("AdminSettings", typeof(Resources))]
        AdminSettings,
        [Description("M/P Dashboard")]
        [LocalizableDescription("MPDashboard", typeof(Resources))]
        MPDashboard,
        [Description("Igor's Laboratory")]
        [LocalizableDescription("IgorsLaboratory", typeof(Resources))]
        IgorsLaboratory,
        // Admin nav bar items
    }
}
