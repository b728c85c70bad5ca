/*
 * Maps the active mini-app value and a toolbar name passed as the binding parameter to a
 * Visibility, so XAML can show or hide each toolbar per mode. The parameter string is parsed into
 * EToolBars. A switch on the mini-app then picks the rule set, and for Select and Edit it also
 * reads the live connection state from the CommunicationManager singleton. Each branch returns
 * either TrueValue or FalseValue, which default to Visible and Collapsed and can be overridden in
 * XAML. Conversion is one-way only, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AppFramework.Converters
{

    /// <summary>
    /// The attribute records the intended source and target types as metadata for designers and
    /// tools; WPF does not enforce it at run time.
    /// </summary>
    [ValueConversion(typeof(Enumerations.EActiveMiniApp), typeof(Visibility))]
    public sealed class ToolBarVisibilityConverter : IValueConverter
    {
        #region Public Properties

        /// <summary>
        /// Returned for toolbars that should show.
        /// </summary>
        public Visibility TrueValue { get; set; }
        /// <summary>
        /// Returned for toolbars that should not show; with the default Collapsed the toolbar also
        /// gives up its layout space, whereas setting Hidden would keep that space reserved.
        /// </summary>
        public Visibility FalseValue { get; set; }

        #endregion // Public Properties

        #region Constructor

        /// <summary>
        /// XAML property setters run after this constructor, so any TrueValue or FalseValue set in
        /// markup replaces these defaults.
        /// </summary>
        public ToolBarVisibilityConverter()
        {
            // set defaults
            TrueValue = Visibility.Visible;
            FalseValue = Visibility.Collapsed;
        }

        #endregion // Constructor

        #region IValueConverter Members

        /// <summary>
        /// Expects value to be a boxed EActiveMiniApp and parameter to be an EToolBars name, and
        /// returns TrueValue or FalseValue for that toolbar in that mode. Example: Edit while
        /// disconnected with parameter "Commit" returns FalseValue (Collapsed), but the same call
        /// while connected returns TrueValue (Visible).
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Every inner switch branch assigns retVal, so this starting value only matters if a
            // path is added that skips those assignments.
            Visibility retVal = TrueValue;
            // A parameter that is not a string, such as a bound enum value, becomes null here and
            // takes the UnsetValue path below.
            string paramAsString = parameter as string;

            // parameter is the input from the XAML
            if (paramAsString == null)
            { 
                // Returning UnsetValue makes the binding use its FallbackValue if one is set, and
                // otherwise the target property's default.
                return DependencyProperty.UnsetValue; 
            }

            // is the value in the enum?
            if (!Enum.IsDefined(value.GetType(), value)) 
            { 
                // The check runs against the runtime type of value, so value must not be null. An
                // undefined number cast into the enum, such as (EActiveMiniApp)99, returns
                // UnsetValue instead of reaching the switch.
                return DependencyProperty.UnsetValue; 
            }

            // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name. It
            // also accepts numeric strings, so "4" parses to Save, because SafetyMute is 0 and the
            // members count up from there.
            Enumerations.EToolBars toolbarToHide = (Enumerations.EToolBars)Enum.Parse(typeof(Enumerations.EToolBars), paramAsString);

            // Each mode below hides a different subset of toolbars, and any EToolBars value not
            // listed in an inner switch falls to that switch's default branch.
            switch ((Enumerations.EActiveMiniApp)value)
            {
                // The connection state is read only when the binding converts. A change in
                // connection alone does not refresh the result; it updates only when the bound
                // mini-app value changes or the binding is re-evaluated.
                case Enumerations.EActiveMiniApp.Select:
                    {
                        // While connected in Select, the eight edit-related toolbars are hidden,
                        // while SafetyMute, Disconnect and NewOpen stay visible.
                        if (CommMgr.CommunicationManager.Instance.IsConnected())
                        {
                            switch (toolbarToHide)
                            {
                                // all edit related toolbars are hidden
                                case AppFramework.Enumerations.EToolBars.Commit:
                                case AppFramework.Enumerations.EToolBars.Save:
                                case AppFramework.Enumerations.EToolBars.SaveAs:
                                case AppFramework.Enumerations.EToolBars.Sync:
                                case AppFramework.Enumerations.EToolBars.Add:
                                case AppFramework.Enumerations.EToolBars.Close:
                                case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                                case AppFramework.Enumerations.EToolBars.ImportNames:
                                    {
                                        retVal = FalseValue;
                                        break;
                                    }
                                // all other toolbars are visible
                                case AppFramework.Enumerations.EToolBars.SafetyMute:
                                case AppFramework.Enumerations.EToolBars.Disconnect:
                                case AppFramework.Enumerations.EToolBars.NewOpen:
                                default:
                                    {
                                        retVal = TrueValue;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // While disconnected in Select, only NewOpen, together with any
                            // unlisted toolbar, stays visible.
                            switch (toolbarToHide)
                            {
                                // all other toolbars are hidden
                                case AppFramework.Enumerations.EToolBars.SafetyMute:
                                case AppFramework.Enumerations.EToolBars.Disconnect:
                                case AppFramework.Enumerations.EToolBars.Commit:
                                case AppFramework.Enumerations.EToolBars.Save:
                                case AppFramework.Enumerations.EToolBars.SaveAs:
                                case AppFramework.Enumerations.EToolBars.Sync:
                                case AppFramework.Enumerations.EToolBars.Add:
                                case AppFramework.Enumerations.EToolBars.Close:
                                case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                                case AppFramework.Enumerations.EToolBars.ImportNames:
                                    {
                                        retVal = FalseValue;
                                        break;
                                    }
                                // all non-edit related toolbars are visible
                                case AppFramework.Enumerations.EToolBars.NewOpen:
                                default:
                                    {
                                        retVal = TrueValue;
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                // Info and Admin share one rule set that ignores the connection state, and it
                // matches the connected Select rules.
                case AppFramework.Enumerations.EActiveMiniApp.Info:
                case AppFramework.Enumerations.EActiveMiniApp.Admin:
                    {
                        switch (toolbarToHide)
                        {   
                            // hide all edit set toolbars
                            case AppFramework.Enumerations.EToolBars.Commit:
                            case AppFramework.Enumerations.EToolBars.Save:
                            case AppFramework.Enumerations.EToolBars.SaveAs:
                            case AppFramework.Enumerations.EToolBars.Sync:
                            case AppFramework.Enumerations.EToolBars.Add:
                            case AppFramework.Enumerations.EToolBars.Close:
                            case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                            case AppFramework.Enumerations.EToolBars.ImportNames:
                                {
                                    retVal = FalseValue;
                                    break;
                                }
                            // all other toolbar are visible
                            case AppFramework.Enumerations.EToolBars.SafetyMute:
                            case AppFramework.Enumerations.EToolBars.Disconnect:
                            case AppFramework.Enumerations.EToolBars.NewOpen:
                            default:
                                {
                                    retVal = TrueValue;
                                    break;
                                }
                        }
                        break;
                    }
                // Control hides only Commit, Save, SaveAs, Add and Close, so Sync,
                // SaveAsLiveValues and ImportNames stay visible, unlike in Info and Admin.
                case AppFramework.Enumerations.EActiveMiniApp.Control:
                    {
                        switch (toolbarToHide)
                        {
                            // hide all edit sets
                            case AppFramework.Enumerations.EToolBars.Commit:
                            case AppFramework.Enumerations.EToolBars.Save:
                            case AppFramework.Enumerations.EToolBars.SaveAs:
                            case AppFramework.Enumerations.EToolBars.Add:
                            case AppFramework.Enumerations.EToolBars.Close:
                                {
                                    retVal = FalseValue;
                                    break;
                                }
                            // all other toolbar are visible
                            case AppFramework.Enumerations.EToolBars.SafetyMute:
                            case AppFramework.Enumerations.EToolBars.Disconnect:
                            case AppFramework.Enumerations.EToolBars.NewOpen:
                            case AppFramework.Enumerations.EToolBars.Sync:
                            case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                            case AppFramework.Enumerations.EToolBars.ImportNames:
                            default:
                                {
                                    retVal = TrueValue;
                                    break;
                                }
                        }
                        break;
                    }
                // While connected in Edit, only Save, Close and SaveAsLiveValues are hidden.
                case AppFramework.Enumerations.EActiveMiniApp.Edit:
                    {
                        if (CommMgr.CommunicationManager.Instance.IsConnected())
                        {
                            switch (toolbarToHide)
                            {   
                                // hide all device related toolbars
                                case AppFramework.Enumerations.EToolBars.Save:
                                case AppFramework.Enumerations.EToolBars.Close:
                                case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                                    {
                                        retVal = FalseValue;
                                        break;
                                    }
                                // all other toolbars are visible
                                case AppFramework.Enumerations.EToolBars.SafetyMute:
                                case AppFramework.Enumerations.EToolBars.Disconnect:
                                case AppFramework.Enumerations.EToolBars.NewOpen:
                                case AppFramework.Enumerations.EToolBars.Commit:
                                case AppFramework.Enumerations.EToolBars.SaveAs:
                                case AppFramework.Enumerations.EToolBars.Sync:
                                case AppFramework.Enumerations.EToolBars.Add:
                                case AppFramework.Enumerations.EToolBars.ImportNames:
                                default:
                                    {
                                        retVal = TrueValue;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // Case label order does not matter in C#, so the hidden cases listed
                            // after default below still match exactly; default only catches values
                            // that are not listed.
                            switch (toolbarToHide)
                            {   
                                // these are the only toolbars visible
                                case AppFramework.Enumerations.EToolBars.NewOpen:
                                case AppFramework.Enumerations.EToolBars.Save:
                                case AppFramework.Enumerations.EToolBars.SaveAs:
                                case AppFramework.Enumerations.EToolBars.Add:
                                case AppFramework.Enumerations.EToolBars.Close:
                                default:
                                    {
                                        retVal = TrueValue;
                                        break;
                                    }
                                // all other toolbars are hidden
                                case AppFramework.Enumerations.EToolBars.SafetyMute:
                                case AppFramework.Enumerations.EToolBars.Disconnect:
                                case AppFramework.Enumerations.EToolBars.Commit:
                                case AppFramework.Enumerations.EToolBars.Sync:
                                case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                                case AppFramework.Enumerations.EToolBars.ImportNames:
                                    {
                                        retVal = FalseValue;
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                // This branch covers Null, None and any other defined mode. Only NewOpen is shown
                // there, so for example None with "Save" returns FalseValue.
                default:
                    {
                        switch (toolbarToHide)
                        {
                            case AppFramework.Enumerations.EToolBars.NewOpen:
                            default:
                                {
                                    retVal = TrueValue;
                                    break;
                                }
                            case AppFramework.Enumerations.EToolBars.SafetyMute:
                            case AppFramework.Enumerations.EToolBars.Disconnect:
                            case AppFramework.Enumerations.EToolBars.Commit:
                            case AppFramework.Enumerations.EToolBars.Save:
                            case AppFramework.Enumerations.EToolBars.SaveAs:
                            case AppFramework.Enumerations.EToolBars.Sync:
                            case AppFramework.Enumerations.EToolBars.Add:
                            case AppFramework.Enumerations.EToolBars.Close:
                            case AppFramework.Enumerations.EToolBars.SaveAsLiveValues:
                            case AppFramework.Enumerations.EToolBars.ImportNames:
                                {
                                    retVal = FalseValue;
                                    break;
                                }
                        }
                        break;
                    }
            }
            // retVal is always either TrueValue or FalseValue at this point.
            return retVal;
        }

        /// <summary>
        /// Bindings using this converter must not write back to the source; Visibility bindings are
        /// one-way by default.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
