/*
 * A user control that switches between view and edit mode through the IsInEditMode dependency
 * property. The mouse handlers toggle the mode on a middle click or a double click, while Escape
 * or keyboard focus leaving the control turns it off. Every handler only writes IsInEditMode, so
 * the visible change depends on what binds to that property.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Dialogs;
using static Common.Utahsystem;
using ConfigurationView.Properties;
using ConfigurationView.ViewModel;
using Model;
using PriveVel;
using ModelWrappers;
using GRCommon.Interfaces;
using AudioConfigProperties;
using Subroom = Model.Subroom;
using System.Diagnostics.CodeAnalysis;

namespace ConfigurationView.View
{
    /// <summary>
    /// Interaction logic for CommandEditorUC.xaml
    /// </summary>
    public partial class CommandEditorUC : UserControl
    {
        #region dependency properties
        /// <summary>
        /// Registered with false as the default and IsInEditModeUpdate as the change callback,
        /// which runs whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(Boolean), typeof(CommandEditorUC), new UIPropertyMetadata(false, IsInEditModeUpdate));

        static void IsInEditModeUpdate(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            CommandEditorUC ceUC = obj as CommandEditorUC;
            if (null != ceUC)
            {
                bool isInEdit = ceUC.IsInEditMode;
            }
        }
        #endregion

        #region constructor
        public CommandEditorUC()
        {
            InitializeComponent();

            // This sets a local value of false, which takes precedence over any value a style
            // sets.
            IsInEditMode = false;
        }
        #endregion





        #region public properties

        public bool IsInEditMode
        {
            // The CLR wrapper goes through GetValue and SetValue, so bindings and the change
            // callback see every write.
            get { return (Boolean)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }
        #endregion public properties

        #region mouse handlers

        /// <summary>
        /// A middle click toggles edit mode at once; otherwise the second press of a double click
        /// toggles it, here only for buttons other than left and right.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                IsInEditMode = !IsInEditMode;
                return;
            }

            if (e.ClickCount == 2 && e.ChangedButton != MouseButton.Left && e.ChangedButton != MouseButton.Right)
            {
                IsInEditMode = !IsInEditMode;
            }
        }


        /// <summary>
        /// Left and right double clicks toggle edit mode here; OnMouseDown leaves those buttons to
        /// this handler.
        /// </summary>
        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {

          // This toggles without checking which button was pressed, and it runs in the tunnelling
          // phase, before child elements see the double click.
          IsInEditMode = !IsInEditMode;

            // Calling the base keeps the default routing of the double-click event.
            base.OnPreviewMouseDoubleClick(e);
        }
        #endregion mouse handlers

        #region keyboard handlers
        /// <summary>
        /// Any loss of logical focus ends editing, unlike CmdEditor_LostKeyboardFocus, which first
        /// checks whether focus stayed inside the control.
        /// </summary>
        private void ContentControlLostFocus(object sender, RoutedEventArgs e)
        {
            IsInEditMode = false;
        }

        private void ContentControlKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                IsInEditMode = false;
            }
        }

        #endregion keyboard handlers

        #region editing event handlers
        /// <summary>
        /// Preview key up tunnels, so Escape ends editing before the inner content handles the key.
        /// </summary>
        private void part_Content_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                IsInEditMode = false;
            }
        }

        private void CmdEditor_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // LostKeyboardFocus also arrives from child elements, so if focus only moved between
            // them it is still within this control; editing then continues and the event is marked
            // handled.
            if (this.IsKeyboardFocusWithin)
            {
                // Surely lost focus then gained back, ignore!
                e.Handled = true;
                return;
            }

            IsInEditMode = false;
        }

        private void part_Content_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsKeyboardFocusWithin == false)
            {
                IInputElement h = FocusManager.GetFocusedElement(this.Parent);
            }
        }


        #endregion editing event handlers
    }
}
