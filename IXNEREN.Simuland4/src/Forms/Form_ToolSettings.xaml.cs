using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Tools;
using IXNEREN.Translates;
using Syncfusion.SfSkinManager;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Model View for the ToolsSettings src model
    /// </summary>
    public class VM_ToolSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Construct base the model, and handle connect/disconnect events
        /// </summary>
        public VM_ToolSettings(ToolsList srcModel)
        {
            // The view model keeps the same list instance, so edits made through ToolsList change
            // the caller's model.
            this._model = srcModel;
            RegisterEvents();
        }
        /// <summary>
        /// If the list of tools remains the same change VM, refresh the loaded model
        /// </summary>
        private void RegisterEvents()
        {
            // Any add, remove or reset in the model raises a change for the ToolsList property so
            // the list view refreshes.
            this._model.CollectionChanged += (s, evArgs) => DoPropertyChanged($"{nameof(ToolsList)}");
        }

        /// <summary>
        /// Add available tools
        /// </summary>
        public ICollection<ToolItem> ToolsList => this._model;

        /// <summary>
        /// Handle the model
        /// </summary>
        private ToolsList _model;

        #region INotifyPropertyChanged
        /// <summary>
        /// Notify user interface that setting has been changed
        /// programmatically.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handle notification that a setting change occurred.
        /// </summary>
        /// <param name="pn">Setting that changed.</param>
        private void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }
        #endregion
    }

    /// <summary>
    /// Configure the tool setting
    /// </summary>
    public partial class Form_ToolSettings : ChromelessWindow
    {
        /// <summary>
        /// VM for user inteface
        /// </summary>
        private VM_ToolSettings _vm;

        /// <summary>
        /// This form takes a model tool to edit , add or remove
        /// </summary>
        public Form_ToolSettings(ToolsList srcModel)
        {
            InitializeComponent();
            // The view model is built after InitializeComponent and then set as DataContext so
            // bindings attach to it.
            _vm= new VM_ToolSettings(srcModel);
            this.DataContext = _vm;
        }

        /// <summary>
        /// Save operation
        /// </summary>
        private void Save()
        {
            // A failed save shows an error but leaves the in-memory list changed, so memory and
            // storage can differ.
            try
            {
                (_vm.ToolsList as ToolsList).Save();
            }
            catch (Exception)
            {
                // Errors are reported to the user and not rethrown, so callers go on as if the
                // save succeeded.
                WPFMessageBox.Show(this, TM_Text.SaveError, TM_Text.Simuland,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Add a new item
        /// </summary>
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            ToolItem item = new ToolItem();
            bool? editResult = OpenEditForm(item);
            if (editResult.HasValue && editResult.Value)
            {
                // Items with an empty name are dropped even when the dialog was accepted.
                if (item.Name != "")
                {
                    _vm.ToolsList.Add(item);
                    Save();
                }
            }
        }
        /// <summary>
        /// Edit an item
        /// </summary>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws if the selected item is not a ToolItem; null means nothing is
            // selected.
            ToolItem item = (ToolItem)listBox.SelectedItem;
            if (item == null)
            {
                return;
            }

            ((IEditableObject)item).BeginEdit();
            // The edit dialog binds straight to the item, so changes apply live; CancelEdit must
            // restore them when the dialog is not accepted.
            bool? editResult = OpenEditForm(item);
            if (editResult.HasValue && editResult.Value)
            {
                ((IEditableObject)item).EndEdit();
                Save();
            }
            else
            {
                ((IEditableObject)item).CancelEdit();
            }
        }
        /// <summary>
        /// Remote and item operation
        /// </summary>
        private void RemoteButton_Click(object sender, RoutedEventArgs e)
        {
            // The type check also covers no selection, since null is not a ToolItem.
            if(listBox.SelectedItem is ToolItem)
            {
                _vm.ToolsList.Remove((ToolItem)listBox.SelectedItem);
                Save();
            }
        }

        /// <summary>
        /// Open the edit form
        /// </summary>
        private bool? OpenEditForm(ToolItem itemToEdit)
        {
            if(itemToEdit == null)
            {
                // A null item would give the dialog nothing to bind, so it fails early.
                throw new ArgumentNullException(nameof(itemToEdit));
            }
            Form_ToolItemEdit formUser = new Form_ToolItemEdit();
            formUser.DataContext = itemToEdit;
            formUser.Owner = this;
            // A null result, as when the window is closed without OK, is treated by callers the
            // same as false.
            return formUser.ShowDialog();
        }
        
    }
}
