/*
 * Builds and holds three navigation trees, for the menubar, toolbar and sidebar, each an
 * observable collection of section nodes whose Children are the items. The constructor fills the
 * menubar and toolbar but leaves the sidebar empty. RebuildSidebarMap later fills the sidebar for
 * one mini app and adds presets from a kernel manager when one is given. Every rebuild clears its
 * map, builds a list of NavigationData items and passes it to an Add...Section method, which
 * labels each item, wraps the list in a header node and appends it. Lookup helpers walk these
 * trees by navigation item, command or preset ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppFramework.Enumerations;
using System.Windows.Controls;
using ViewModelSupport;
using System.Windows;
using System.Collections.ObjectModel;
using System.Reflection;
using AppFramework.Interfaces;
using AppFramework.NavigationModel;
using Common.Attributes;
using Select.View;
using Select.ViewModel;
using Info.View;
using Info.ViewModel;
using Admin.View;
using Admin.ViewModel;
using Control.View;
using Control.ViewModel;
using ConfigurationView.View;
using ConfigurationView.ViewModel;
using SystemView.View;
using SystemView.ViewModel;
using StkSettings.View;
using StkSettings.ViewModel;
using KernelManager;
using Model;
using ModelWrappers.Interfaces;

namespace AppFramework
{
    public class Navigation
    {
        #region private data
        /// <summary>
        /// These collections are created once in the constructor and afterwards only cleared and
        /// refilled, so the objects returned by the properties stay the same instances across
        /// rebuilds.
        /// </summary>
        private ObservableCollection<NavigationData> _sidebarNavigationMap;
        private ObservableCollection<NavigationData> _menubarNavigationMap;
        private ObservableCollection<NavigationData> _toolbarNavigationMap;

        #endregion

        #region constructors
        /// <summary>
        /// Constructor for Navigation.
        /// </summary>
        public Navigation()
        {
            this._menubarNavigationMap = new ObservableCollection<NavigationData>();
            this._toolbarNavigationMap = new ObservableCollection<NavigationData>();
            this._sidebarNavigationMap = new ObservableCollection<NavigationData>();
            // The sidebar is rebuilt with EActiveMiniApp.None, which hits the default case, so it
            // starts with no sections.
            RebuildNavigationMap();
        }

        #endregion

        #region properties
        public ObservableCollection<NavigationData> SidebarNavigationMap { get { return this._sidebarNavigationMap; } }
        public ObservableCollection<NavigationData> MenubarNavigationMap { get { return this._menubarNavigationMap; } }
        public ObservableCollection<NavigationData> ToolbarNavigationMap { get { return this._toolbarNavigationMap; } }
        #endregion


        /// <summary>
        /// Returns the default navigation item for a mini app.
        /// </summary>
        public ENavigationItem DefaultItemView(EActiveMiniApp activeMiniApp)
        {
            // Each returned item is the first entry RebuildSidebarMap puts in that mini app's
            // sidebar. For Control that is still Configuration, because presets are inserted after
            // it. Edit and any unlisted value, None included, give SysHome.
            switch (activeMiniApp)
            {
                case EActiveMiniApp.Select:
                    {
                        return ENavigationItem.Options;
                    }
                case EActiveMiniApp.Info:
                    {
                        return ENavigationItem.InfoInfo;
                    }
                case EActiveMiniApp.Admin:
                    {
                        return ENavigationItem.AdminSettings;
                    }
                case EActiveMiniApp.Control:
                     {
                         return ENavigationItem.Configuration;
                     }
                case EActiveMiniApp.Edit:
                     {
                         return ENavigationItem.SysHome;
                     }
                default:
                    {
                        return ENavigationItem.SysHome;
                    }
                   
            }
        }

        /// <summary>
        /// Rebuilds navigation map. Called on Locale change.
        /// </summary>
        public void RebuildNavigationMap()
        {
            // rebuild every Map.
                RebuildMenubarMap();

                // The section captions are read from the resources at build time, so rerunning the
                // builders picks up the current culture's strings.
                RebuildToolbarMap();

                // Passing None empties the sidebar. The caller must call RebuildSidebarMap again
                // with the active mini app to restore it.
                RebuildSidebarMap(EActiveMiniApp.None);
        }

        public void RebuildMenubarMap()
        {
            // The map is cleared first; without this, each rebuild would append a second File and
            // Help section.
            MenubarNavigationMap.Clear();

            // add file main menu section.
            List<NavigationData> fileItems = new List<NavigationData>()
                {
                   new NavigationData(ENavigationItem.NewDocument, new CommandPayload(ENavigationCommand.NewDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.OpenDocument, new CommandPayload(ENavigationCommand.OpenDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.SaveDocument, new CommandPayload(ENavigationCommand.SaveDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.SaveAsDocument, new CommandPayload(ENavigationCommand.SaveAsDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.Separator, new CommandPayload(ENavigationCommand.None), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.CloseDocument, new CommandPayload(ENavigationCommand.CloseDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.Disconnect, new CommandPayload(ENavigationCommand.Disconnect), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.Separator, new CommandPayload(ENavigationCommand.None), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.ExitApp, new CommandPayload(ENavigationCommand.ExitApp), ENavigationItemControl.Default)
                };
            // Separators are ordinary items carrying the None command. Labels for all entries are
            // assigned inside AddMenubarNavSection, not here.
            AddMenubarNavSection(Properties.Resources.Menu_File_Section, fileItems);

            // add language submenu
            List<NavigationData> localeItems = new List<NavigationData>()
                {
                   new NavigationData(ENavigationItem.Locale_en_US, new CommandPayload(ENavigationCommand.Locale_en_US), ENavigationItemControl.RadioButton),
                   new NavigationData(ENavigationItem.Locale_fr_FR, new CommandPayload(ENavigationCommand.Locale_fr_FR), ENavigationItemControl.RadioButton)
                };
            // The Language entry is a SubMenu node whose label is already set by CreateSubMenu.
            // Its two locale children use the RadioButton control type.
            List<NavigationData> helpItems = new List<NavigationData>()
                {
                    new NavigationData(ENavigationItem.Help, new CommandPayload(ENavigationCommand.Help), ENavigationItemControl.Default),
                    this.CreateSubMenu(Properties.Resources.Language, localeItems),
                    new NavigationData(ENavigationItem.Separator, new CommandPayload(ENavigationCommand.None), ENavigationItemControl.Default),
                    new NavigationData(ENavigationItem.About, new CommandPayload(ENavigationCommand.About), ENavigationItemControl.Default)
                };
            // The Help section is appended after File, so the menubar order is File then Help.
            AddMenubarNavSection(Properties.Resources.Menu_Help_Section, helpItems);
        }

        public void RebuildToolbarMap()
        {
            ToolbarNavigationMap.Clear();

            // All toolbar entries go into a single section. The trailing comma after the last
            // initializer is legal and adds no item.
            List<NavigationData> toolBarItems = new List<NavigationData>()
                {
                   new NavigationData(ENavigationItem.NewDocument, new CommandPayload(ENavigationCommand.NewDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.OpenDocument, new CommandPayload(ENavigationCommand.OpenDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.SaveDocument, new CommandPayload(ENavigationCommand.SaveDocument), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.Separator, new CommandPayload(ENavigationCommand.None), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.OpenStack, new CommandPayload(ENavigationCommand.OpenStackFile), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.Disconnect, new CommandPayload(ENavigationCommand.Disconnect), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.Separator, new CommandPayload(ENavigationCommand.None), ENavigationItemControl.Default),
                   new NavigationData(ENavigationItem.PresetNew, new CommandPayload(ENavigationCommand.NewPreset), ENavigationItemControl.Default),
                };

            // AddToolbarNavSection gives this section a null label, since the toolbar has no
            // captions.
            AddToolbarNavSection(toolBarItems);
        }

        /// <summary>
        /// Control lists the presets of the running values and Edit those of the active kernel,
        /// when a kernel manager is given.
        /// </summary>
        public void RebuildSidebarMap(EActiveMiniApp activeMiniApp, KernelMgr kernelMgr = null)
        {

            // Any mini app not listed below, None included, leaves the sidebar empty after this
            // Clear.
            SidebarNavigationMap.Clear();
            switch (activeMiniApp)
            {
                case EActiveMiniApp.Select:
                    {
                        // add select sidebar menu section
                        List<NavigationData> selectItems = new List<NavigationData>()
                        {         // add nav items to that section
                            new NavigationData(ENavigationItem.Options, new ViewPayload(
                                                                                typeof(SelectView), 
                                                                                typeof(SelectVM), 
                                                                                ENavigationItem.Options), 
                                                                                ENavigationItemControl.Default)
                        };
                        // Select's sidebar holds one section with a single Options entry. Its view
                        // payload has no label, so the label comes from the enum description.
                        AddSidebarNavSection(Properties.Resources.SelectHeader, selectItems);
                        break;
                    }
                case EActiveMiniApp.Info:
                    {
                        List<NavigationData> deviceItems = new List<NavigationData>()
                         {
                              new NavigationData(ENavigationItem.InfoInfo, new ViewPayload(typeof(InfoView), 
                                                                                           typeof(InfoVM), 
                                                                                           ENavigationItem.InfoInfo), 
                                                                                           ENavigationItemControl.Default),
                         };

                        // Info and Admin both reuse the DeviceHeader caption and differ only in
                        // their single item.
                        AddSidebarNavSection(Properties.Resources.DeviceHeader, deviceItems);
                        break;
                    }
                case EActiveMiniApp.Admin:
                    {
                        List<NavigationData> deviceItems = new List<NavigationData>()
                         {
                              new NavigationData(ENavigationItem.AdminSettings, new ViewPayload(typeof(AdminView), typeof(AdminVM), ENavigationItem.AdminSettings), ENavigationItemControl.Default),
                         };
                        AddSidebarNavSection(Properties.Resources.DeviceHeader, deviceItems);
                        break;
                    }
                case EActiveMiniApp.Control:
                    {
                        List<NavigationData> SystemItems = new List<NavigationData>()
                         {
                            new NavigationData(ENavigationItem.Configuration, new ViewPayload(Properties.Resources.TheConfiguration, typeof(ConfigurationsTabView), typeof(ConfigurationsTabViewVM), ENavigationItem.Configuration, 1, 1), ENavigationItemControl.Default),
                            new NavigationData(ENavigationItem.MPDashboard, new ViewPayload(typeof(MPDashboardUC), typeof(MPDashboardVM), ENavigationItem.MPDashboard), ENavigationItemControl.Default)
                         };
                        // Presets go in at index 1, giving Configuration, the presets sorted by
                        // name, then MPDashboard. With no kernel manager, PresetItems returns an
                        // empty list and nothing is inserted.
                        SystemItems.InsertRange(1, PresetItems(kernelMgr == null ? null : kernelMgr.RunningValuesWrapper));
                        AddSidebarNavSection(Properties.Resources.SystemHeader, SystemItems);
                        break;
                    }
                case EActiveMiniApp.Edit:
                    {
                        List<NavigationData> SystemItems = new List<NavigationData>()
                         {
                            new NavigationData(ENavigationItem.SysHome, new ViewPayload(typeof(HomeScreen), typeof(HomeScreenVM), ENavigationItem.SysHome), ENavigationItemControl.Default),
                            new NavigationData(ENavigationItem.StackSettings, new ViewPayload(typeof(StackSettingsTabView), typeof(StackSettingsTabViewVM), ENavigationItem.StackSettings), ENavigationItemControl.Default),
                            new NavigationData(ENavigationItem.SysResources, new ViewPayload(typeof(ResourcesTabView), typeof(ResourcesTabViewVM), ENavigationItem.SysResources), ENavigationItemControl.Default),
                            new NavigationData(ENavigationItem.Configuration, new ViewPayload(Properties.Resources.TheConfiguration, typeof(ConfigurationsTabView), typeof(ConfigurationsTabViewVM), ENavigationItem.Configuration, 1, 1), ENavigationItemControl.Default)
                         };
                        // Edit appends its presets after the four fixed entries and reads them
                        // from the active kernel rather than the running values.
                        SystemItems.AddRange(PresetItems(kernelMgr == null ? null : kernelMgr.ActiveKernelWrapper));
                        AddSidebarNavSection(Properties.Resources.SystemHeader, SystemItems);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// One entry per preset of the system room's base subroom (10001, where the presets are
        /// kept), by name; each opens the configuration screen in preset mode on that preset's ID.
        /// </summary>
        private List<NavigationData> PresetItems(IKernelWrapper kernelWrapper)
        {
            List<NavigationData> items = new List<NavigationData>();
            // A null wrapper yields an empty list, so callers can always insert or append the
            // result.
            if (kernelWrapper == null)
                return items;
            // OrderBy is a stable sort, so presets with equal names keep their list order. Presets
            // named "B" then "A" come out as "A", "B".
            foreach (Preset preset in kernelWrapper.TheKernel.GetSystemRoom().GetSubroom(Common.Utahsystem.SYS_SUBROOM_ID).PresetList.OrderBy(p => p.Name))
            {
                // The preset's name becomes the payload label shown in the sidebar. Arg1 carries
                // the preset ID that GetPresetNavData matches on, and Arg2 carries the Preset
                // config mode cast to uint.
                items.Add(new NavigationData(ENavigationItem.Preset, new ViewPayload(preset.Name, typeof(ConfigurationsTabView), typeof(ConfigurationsTabViewVM), ENavigationItem.Preset, preset.ID, (uint)ConfigurationsTabViewVM.ConfigMode.Preset), ENavigationItemControl.Default));
            }
            return items;
        }

        /// <summary>
        /// The sidebar entry of the preset with the given ID, or null when the sidebar lists none.
        /// </summary>
        public NavigationData GetPresetNavData(uint presetID)
        {
            // The search looks only one level below each section. The first match wins, so if two
            // entries share an ID the earlier one is returned. The cast relies on Preset items
            // carrying a ViewPayload, as PresetItems builds them.
            foreach (NavigationData section in this.SidebarNavigationMap)
            {
                foreach (NavigationData navItem in section.Children)
                {
                    if (navItem.NavigationItem == ENavigationItem.Preset && ((ViewPayload)navItem.payload).Arag1 == presetID)
                        return navItem;
                }
            }
            return null;
        }

        public void AddSidebarNavSection(string sectionLabel, List<NavigationData> navItems)
        {
            ObservableCollection<NavigationData> sideBarNavItems = new ObservableCollection<NavigationData>();

            // The items are labelled in place, and the same instances become the section's
            // children, so the caller's list objects end up in the map.
            foreach (NavigationData navItem in navItems)
            {
                if (navItem.payload.PayloadType == EPayloadType.View)
                {
                    // A view payload's own label wins when it is non-empty. Otherwise the label
                    // falls back to the enum description, as for non-view payloads such as
                    // commands.
                    if (!string.IsNullOrEmpty((navItem.payload as ViewPayload).Label))
                    {
                        navItem.Label = (navItem.payload as ViewPayload).Label;
                    }
                    else
                    {
                        navItem.Label = this.EnumToString(navItem.NavigationItem);
                    }
                }
                else
                {
                    navItem.Label = this.EnumToString(navItem.NavigationItem);

                }
                sideBarNavItems.Add(navItem);
            }

            // make section and add children to it.
            NavigationData section = new NavigationData(sectionLabel, sideBarNavItems);

            // add section to map.
            this._sidebarNavigationMap.Add(section);

        }

        public NavigationData CreateSubMenu(string submenuLabel, List<NavigationData> navItems)
        {
            // Every child is relabelled from its enum. The returned node is a SubHeader carrying
            // the SubMenu item and the given caption.
            ObservableCollection<NavigationData> subMenuNavItems = new ObservableCollection<NavigationData>();

            foreach (NavigationData navItem in navItems)
            {
                navItem.Label = this.EnumToString(navItem.NavigationItem);
                subMenuNavItems.Add(navItem);
            }

            return new NavigationData(ENavigationItem.SubMenu, submenuLabel, subMenuNavItems);
        }

        public void AddMenubarNavSection(string mainMenuLabel, List<NavigationData> navItems)
        {
            ObservableCollection<NavigationData> menuBarNavItems = new ObservableCollection<NavigationData>();

            foreach (NavigationData navItem in navItems)
            {
                // SubMenu nodes are skipped because their caption comes from CreateSubMenu;
                // relabelling would replace it with the SubMenu enum's description.
                if (navItem.NavigationItem != ENavigationItem.SubMenu)
                {
                    navItem.Label = this.EnumToString(navItem.NavigationItem);
                }
                menuBarNavItems.Add(navItem);
            }

            // make section and add children to it.
            NavigationData section = new NavigationData(mainMenuLabel, menuBarNavItems);

            // add section to map.
            this._menubarNavigationMap.Add(section);
        }

        public void AddToolbarNavSection( List<NavigationData> navItems)
        {
            ObservableCollection<NavigationData> toolbarNavItems = new ObservableCollection<NavigationData>();

            foreach (NavigationData navItem in navItems)
            {
                // Separators are labelled like every other item, from their enum description.
                navItem.Label = this.EnumToString(navItem.NavigationItem);
                toolbarNavItems.Add(navItem);
            }

            // make section and add children to it.
            NavigationData section = new NavigationData(null, toolbarNavItems);

            // add section to map.
            this._toolbarNavigationMap.Add(section);
        }

        /// <summary>
        /// Get NavgationData object based on navigation item enumeration.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public NavigationData GetSideBarNavDataByNavItem(ENavigationItem item)
        {
            // Only the top-level section nodes are compared, not their children. Sections made by
            // AddSidebarNavSection keep the default NavigationItem.
            foreach (NavigationData section in this.SidebarNavigationMap)
            {
                if (section.NavigationItem == item)
                    return section;
            }

            return null;
        }

        /// <summary>
        /// Get NavgationData object based on navigation item enumeration.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public NavigationData GetSideBarNavDataByNavItem(ObservableCollection<NavigationData> navigationMap, ENavigationItem item)
        {
            // This is a pre-order depth-first search: a node is tested before its children, and
            // the first match in collection order is returned. Reading Children on a leaf creates
            // an empty collection, which ends the recursion there.
            foreach (NavigationData section in navigationMap)
            {
                if (section.NavigationItem == item)
                    return section;
                else
                {
                    NavigationData navRetItem = GetSideBarNavDataByNavItem(section.Children, item);
                    if (navRetItem != null)
                        return navRetItem;
                }
            }

            return null;
        }

        public static NavigationData GetNavDataByNavCommand(ObservableCollection<NavigationData> navigationMap, ENavigationCommand navCommand)
        {
            foreach (NavigationData section in navigationMap)
            {
                // Header nodes have a null payload, and view payloads are not CommandPayload, so
                // the as-cast yields null and the search continues into the children.
                CommandPayload wrappedPayload = section.payload as CommandPayload;
                if ((wrappedPayload != null) && (wrappedPayload.NavCommand == navCommand))
                    return section;
                else
                {
                    // Because the recursion passes section.Children, one call covers the whole
                    // nested menu, including submenus such as Language.
                    NavigationData navRetItem = GetNavDataByNavCommand(section.Children, navCommand);
                    if (navRetItem != null)
                        return navRetItem;
                }
            }

            return null;
        }

        public static NavItemIndexResult GetNavItemIndexResultByNavItem(ObservableCollection<NavigationData> navigationMap, ENavigationItem navItem)
        {
            foreach (NavigationData section in navigationMap)
            {
                if (section.NavigationItem == navItem)
                {
                    // The result names the collection that directly holds the match and its
                    // position there. Searching the Control sidebar for Configuration returns that
                    // section's Children with index 0.
                    return new NavItemIndexResult(navigationMap, navigationMap.IndexOf(section));
                }
                else
                {
                    NavItemIndexResult navRetItem = GetNavItemIndexResultByNavItem(section.Children, navItem);
                    if (navRetItem != null)
                        return navRetItem;
                }
            }

            return null;
        }

        /// <summary>
        /// All three maps are emptied without rebuilding; the menus stay empty until the Rebuild
        /// methods run again.
        /// </summary>
        public void ClearNavigationMap()
        {
            this.ToolbarNavigationMap.Clear();
            this.MenubarNavigationMap.Clear();
            this.SidebarNavigationMap.Clear();
        }

        /// <summary>
        /// Enum to string.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns>String value of enum.</returns>
        private string EnumToString(object value)
        {
            // The lookup finds the enum's public field by its ToString name and returns the
            // LocalizableDescription text if present and non-empty, otherwise the name. For an
            // undefined value such as an out-of-range number, ToString gives digits, GetField
            // returns null and the result is an empty string, as it is for null.
            if (value != null)
            {
                // Get the Description attribute value for the enum value
                FieldInfo fi = value.GetType().GetField(value.ToString());
                if (fi != null)
                {
                    LocalizableDescriptionAttribute[] attributes = (LocalizableDescriptionAttribute[])fi.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false);

                    if (attributes.Length == 0 || string.IsNullOrEmpty(attributes[0].Description))
                        return value.ToString();
                    else
                        return attributes[0].Description;
                }
            }

            return string.Empty;
        }
    }

    public class NavItemIndexResult
    {
        /// <summary>
        /// The holder records a matched node's containing collection and its index, as returned by
        /// GetNavItemIndexResultByNavItem.
        /// </summary>
        public NavItemIndexResult(ObservableCollection<NavigationData> navigationMap, int navIndex)
        {
            this.NavigationMap = navigationMap;
            this.NavigationItemIndex = navIndex;
        }

        public ObservableCollection<NavigationData> NavigationMap { get; set; }
        public int NavigationItemIndex { get; set; }
    }
}
