/*
 * Holds a toolbar entry's header, command and image as view-model properties, each kept in the
 * base class's store through Get and Set keyed by the property expression.
 */
using Common.Interfaces;
using System;
using System.Windows.Input;
using ViewModelSupport;

namespace Common
{
    /// <summary>
    /// TOOLBARITEMVM  -  View Model for a toolbar item, holding its header, command and image.
    /// </summary>
    public class ToolBarItemVM : ViewModelBase, IToolbarItem
    {
        #region Ctors

        public ToolBarItemVM() { }

        /// <summary>
        /// Assigns through the property setters, so the values land in the same base-class store as
        /// later changes.
        /// </summary>
        public ToolBarItemVM(string header, ICommand command, string image)
        {
            Header = header;
            Command = command;
            ItemImage = image;
        }

        #endregion Ctors

        #region View Model Properties


        public string Header
        {
            get { return Get(() => Header); }
            set { Set(() => Header, value); }
        }

        public ICommand Command
        {
            get { return Get(() => Command); }
            set { Set(() => Command, value); }
        }


        /// <summary>
        /// The setter accepts any object, but the getter casts to string, so an empty string or any
        /// non-string value reads back as null.
        /// </summary>
        public Object ItemImage
        {
            get
            {
                string image = Get(() => ItemImage) as String;
                if (string.IsNullOrEmpty(image))
                {
                    return null;
                }
                return image;
            }
            set { Set(() => ItemImage, value); }
        }

        #endregion View Model Properties
    }
}
