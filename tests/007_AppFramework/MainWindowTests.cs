using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using AppFramework;
using AppFramework.Enumerations;
using AppFramework.Helpers;
using AppFramework.NavigationModel;
using Xunit;

namespace Tests.AppFramework
{
    /// <summary>
    /// MainWindow is a WPF window: its XAML is read as a file and checked against the names its
    /// bindings and converter parameters must match.
    /// </summary>
    // Both classes set XDG_DATA_HOME, so they run one after the other.
    [Collection("XDG_DATA_HOME")]
    public class MainWindowTests
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static XDocument MainWindowXaml()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "007_AppFramework", "src", "MainWindow.xaml")))
            {
                dir = dir.Parent;
            }
            return XDocument.Load(Path.Combine(dir.FullName, "007_AppFramework", "src", "MainWindow.xaml"));
        }

        [Fact]
        public void FirstRunWindowHasTheXamlsMinimumSize()
        {
            XElement window = MainWindowXaml().Root;
            double minHeight = double.Parse((string)window.Attribute("MinHeight"));
            double minWidth = double.Parse((string)window.Attribute("MinWidth"));
            Assert.True(minHeight > 0 && minWidth > 0);

            string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string dataHome = Path.Combine(Path.GetTempPath(), "appframework-first-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            try
            {
                UserPreferences prefs = new UserPreferences(minHeight, minWidth);
                Assert.Equal(minHeight, prefs.WindowHeight);
                Assert.Equal(minWidth, prefs.WindowWidth);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
            }
        }

        // Each of the eleven toolbars is placed under a name ToolBarVisibilityConverter parses, and
        // each button with an action passes the command MainVM.ExecuteCommand runs for it.
        [Fact]
        public void ToolbarsArePlacedAndTheirButtonsPassTheirCommands()
        {
            XDocument xaml = MainWindowXaml();
            XNamespace wpf = xaml.Root.Name.Namespace;
            XElement tray = xaml.Descendants(wpf + "ToolBarTray").Single();
            List<XElement> toolBars = tray.Elements(wpf + "ToolBar").Where(t => t.Attribute("Visibility") != null).ToList();

            IEnumerable<EToolBars> placed = toolBars.Select(t => (EToolBars)Enum.Parse(typeof(EToolBars),
                ((string)t.Attribute("Visibility")).Split("ConverterParameter=")[1].TrimEnd('}')));
            Assert.Equal(Enum.GetValues<EToolBars>().OrderBy(t => t), placed.OrderBy(t => t));

            Dictionary<string, ENavigationCommand> commands = toolBars.Descendants(wpf + "Button")
                .Where(b => b.Attribute("CommandParameter") != null)
                .ToDictionary(b => (string)b.Attribute(X + "Name"),
                              b => Enum.Parse<ENavigationCommand>(((string)b.Attribute("CommandParameter")).Split('.')[1].TrimEnd('}')));
            Assert.Equal(new Dictionary<string, ENavigationCommand>
            {
                { "DisconnectButton", ENavigationCommand.Disconnect },
                { "NewButton", ENavigationCommand.NewDocument },
                { "OpenButton", ENavigationCommand.OpenDocument },
                { "SaveButton", ENavigationCommand.SaveDocument },
                { "SaveAsButton", ENavigationCommand.SaveAsDocument },
                { "CloseButton", ENavigationCommand.CloseDocument },
                { "CommitButton", ENavigationCommand.Commit },
                { "ImportNamesButton", ENavigationCommand.ImportNames },
                { "AddPresetButton", ENavigationCommand.NewPreset },
            }, commands);
        }

        // The navigation toolbar shows the map's one section; the menus' separators are the
        // Separator entries MenuSeparatorStyleSelector draws as lines.
        [Fact]
        public void ToolbarMapHoldsOpenStackAndMenuSeparatorsAreSeparatorEntries()
        {
            // The constructor also builds the sidebar, whose screens are WPF types: the menubar and
            // toolbar maps are built on a bare instance.
            Navigation navigation = (Navigation)RuntimeHelpers.GetUninitializedObject(typeof(Navigation));
            foreach (string map in new[] { "_menubarNavigationMap", "_toolbarNavigationMap" })
            {
                typeof(Navigation).GetField(map, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(navigation, new ObservableCollection<NavigationData>());
            }
            navigation.RebuildMenubarMap();
            navigation.RebuildToolbarMap();

            NavigationData section = Assert.Single(navigation.ToolbarNavigationMap);
            Assert.Equal(new[] { ENavigationCommand.NewDocument, ENavigationCommand.OpenDocument, ENavigationCommand.SaveDocument, ENavigationCommand.None,
                                 ENavigationCommand.OpenStackFile, ENavigationCommand.Disconnect, ENavigationCommand.None, ENavigationCommand.NewPreset },
                         section.Children.Select(item => ((CommandPayload)item.payload).NavCommand));
            Assert.All(section.Children.Where(item => ((CommandPayload)item.payload).NavCommand == ENavigationCommand.None),
                       item => Assert.Equal(ENavigationItem.Separator, item.NavigationItem));
            Assert.Equal(new[] { 2, 1 }, navigation.MenubarNavigationMap.Select(menu => menu.Children.Count(item => item.NavigationItem == ENavigationItem.Separator)));
        }

        // FindResource throws for a key the window lacks, so every key the selectors look up must be there.
        [Fact]
        public void MenuUsesTheSeparatorStyleSelectorAndEveryKeyTheSelectorsLookUpIsDefined()
        {
            XDocument xaml = MainWindowXaml();
            XNamespace wpf = xaml.Root.Name.Namespace;
            HashSet<string> keys = new HashSet<string>(xaml.Root.Element(wpf + "Window.Resources").Elements().Select(e => (string)e.Attribute(X + "Key")));

            XElement selector = xaml.Root.Element(wpf + "Window.Resources").Elements().Single(e => e.Name.LocalName == "MenuSeparatorStyleSelector");
            Assert.Equal("{StaticResource " + (string)selector.Attribute(X + "Key") + "}", (string)xaml.Descendants(wpf + "Menu").Single().Attribute("ItemContainerStyleSelector"));
            Assert.Subset(keys, new HashSet<string> { "menuSeparatorStyle", "menuSubmenuStyle", "menuRadioButtonStyle", "menuSubmenuHeaderStyle", "menuNormalStyle" });
        }
    }
}
