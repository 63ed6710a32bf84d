using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid.Cells;

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>
    /// Replace original TreeViewAdv by IXNEREN's one.
    /// </summary>
    [Obsolete]
    public class TreeViewAdvIxneren : TreeViewAdv
    {
    }
}

namespace IXNEREN.Controls
{
    /// <summary>
    /// Common command for 2 C_ConfigBoot.
    /// </summary>
    public static class Commands
    {
        public static RoutedCommand ShowConfigKeys = new RoutedCommand();
        public static RoutedCommand SyncBootRunningConfig = new RoutedCommand();
    }

    /// <summary>
    /// Set a ContextMenu on a control in order to have a feature Copy Label into clipboard.
    /// You must implement a Label to your control.
    /// </summary>
    /// <remarks>
    /// Add simplysly attached property "IsEnable" with a boolean value to true, used by this class static methods.
    /// 
    /// <code>
    /// <![CDATA[
    ///     <Label c:FieldIxneren.Label="AlwaysIdSet" c:CopyContextMenu.IsEnable="True" />
    /// ]]>
    /// </code>
    /// </remarks>
    public static class CopyContextMenu
    {
        /// <summary>
        /// The change callback is the whole feature: setting True adds the copy item, setting False
        /// removes only the items this class added.
        /// </summary>
        public static readonly DependencyProperty IsEnableProperty = DependencyProperty.RegisterAttached("IsEnable", typeof(bool), typeof(CopyContextMenu), new PropertyMetadata(IsEnable));
        public static void SetIsEnable(DependencyObject dp, bool value) => dp.SetValue(IsEnableProperty, value);
        public static bool GetIsEnable(DependencyObject dp) => (bool)dp.GetValue(IsEnableProperty);

        private static void IsEnable(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            sender.ToString();
            // Old and new values are boxed bools, so this compares references rather than values.
            if (e.NewValue != e.OldValue)
            {
                if ((bool)e.NewValue) RegisterContextMenu(sender);
                else UnregisterContextMenu(sender);
            }
        }

        private static void RegisterContextMenu(DependencyObject sender)
        {
            if (sender is FrameworkElement)
            {
                FrameworkElement fe = (FrameworkElement)sender;
                GenerateContextMenu(ref fe);
            }
        }

        private static void UnregisterContextMenu(DependencyObject sender)
        {
            if (sender is FrameworkElement)
            {
                FrameworkElement fe = (FrameworkElement)sender;

                try
                {
                    // Items are copied to an array first because removing from the live collection
                    // while enumerating it would throw.
                    foreach (MenuItem mi in fe.ContextMenu.Items.OfType<MenuItem>().ToArray())
                    {
                        // The Tag holds this class's type, which is how its own items are told
                        // apart from items other code put in the same menu.
                        if (typeof(CopyContextMenu).Equals(mi.Tag)) fe.ContextMenu.Items.Remove(mi);
                    }

                    // A menu this class emptied is dropped, so an element that had no menu before
                    // ends with none again.
                    if (fe.ContextMenu.Items.Count == 0) fe.ContextMenu = null;
                }
                catch { }
            }
        }

        private static void GenerateContextMenu(ref FrameworkElement control)
        {
            // An existing menu is kept and extended, so the copy item is appended after any items
            // already there.
            if (control.ContextMenu == null)
            {
                control.ContextMenu = new ContextMenu()
                {
                    IsEnabled = true,
                };
            }
            MenuItem itemCopyName = new MenuItem() { Header = TM_Text.CopyKey, Tag = typeof(CopyContextMenu) };
            itemCopyName.Click += ClickCopyLabel;
            control.ContextMenu.Items.Add(itemCopyName);
        }

        private static void ClickCopyLabel(object sender, RoutedEventArgs e)
        {
            // The clicked MenuItem's logical parent is the ContextMenu, whose PlacementTarget is
            // the element the menu opened on.
            ContextMenu item = (ContextMenu)LogicalTreeHelper.GetParent(e.Source as DependencyObject);
            if (item != null)
            {
                if (item.PlacementTarget != null)
                {
                    string copyKey = null;
                    try
                    {
                        // The DataContext is read late-bound, so any object with a string Label
                        // property works; a missing Label or a null target throws and is
                        // swallowed.
                        copyKey = (string)((dynamic)(item.PlacementTarget as FrameworkElement).DataContext).Label;
                        // The key goes to the clipboard in square brackets, e.g. Label
                        // "AlwaysIdSet" gives "[AlwaysIdSet]".
                        Clipboard.SetText("[" + copyKey + "]");
                    }
                    catch (Exception err)
                    {
                    }
                }
            }
            // Marked handled even when nothing was copied, so the click does not bubble further.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Configuration view model for Simuland4.Devices.M
    /// </summary>
    public class C_ConfigButton : C_NotifyPropertyChanged
    {
        private VM_DeviceConfig _VM;
        private VM_ButtonVal _BtnVal;

        public VM_DeviceConfig VM
        {
            get => _VM;
            set
            {
                _VM = value;
                DoPropertyChanged("VM");
            }
        }

        public VM_ButtonVal BtnVal
        {
            get => _BtnVal;
            set
            {
                _BtnVal = value;
                DoPropertyChanged("BtnVal");
            }
        }
    }

    /// <summary>
    /// Convert an IpAddr
    /// </summary>
    public class C_Conv_IpAddr : DependencyObject, IValueConverter
    {
        /// <summary>
        /// The latest address shown or accepted is stored, so the fallback is the last valid
        /// address.
        /// </summary>
        public IpAddr lastVal = null;    //If we have last valid IP, let's remember it :

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return "";
            lastVal = (IpAddr)value;

            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or unparsable text never reaches the source as an error; it falls back to the
            // remembered address or 0.0.0.0.
            if (value == null) return LastValOrZero;

            string txt = value.ToString();
            try
            {
                if (IpAddr.IsValidString(txt)) return lastVal = IpAddr.Parse(txt);
            }
            catch (Exception ex)
            {
                // Only InvalidIpException is absorbed; any other exception from parsing is
                // rethrown.
                if (ex is InvalidIpException) return LastValOrZero;     //< Keep... last valid value
                else throw;
            }
            return LastValOrZero;   //< Keep... last valid value
        }

        /// <summary>
        /// <see cref="lastVal"/> is null, replacing by zero IP.
        /// </summary>
        private IpAddr LastValOrZero => lastVal != null ? lastVal : IpAddr.Parse("0.0.0.0");
    }

    /// <summary>
    /// Convert an IpAddr to a Mac address too, only usable with LayerField classe.
    /// </summary>
    public class C_Conv_IpToMacAddr : IValueConverter
    {
        private string m = null;  //If we have last valid Mac, let's remember it :

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            m = value.ToString();
            MacAddr mac = MacAddr.Parse(m);
            return string.Format("224.{0}.{1}.{2}", mac.MacBytes[3], mac.MacBytes[4], mac.MacBytes[5]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return MacAddr.Parse("00:00:00:00:00:00");

            string txt = value.ToString();
            if (IpAddr.IsValidString(txt))
            { //IPv4
                byte[] ip = IPAddress.Parse(txt).GetAddressBytes();
                // Addresses below 224 are not multicast and yield the all-zero MAC instead of a
                // mapped one.
                if (ip[0] < 224)
                { //< if IP is invalid for a multicast
                    return MacAddr.Parse("00:00:00:00:00:00");
                }

                MacAddr mac = new MacAddr();
                // Bytes 01:00:5E form the fixed multicast MAC prefix.
                mac.MacBytes[0] = 1;
                mac.MacBytes[1] = 0;
                mac.MacBytes[2] = 94;
                mac.MacBytes[3] = (byte)(ip[1] & 0x7f);    //< According to RFC 1112, only low-order 23 bits are mapped into MAC address
                mac.MacBytes[4] = ip[2];
                mac.MacBytes[5] = ip[3];
                m = mac.ToString();
                return mac;
            }
            else
            {
                return MacAddr.Parse("00:00:00:00:00:00");
            }
        }
    }

    /// <summary>
    /// Classe servant de base pour la technique dite de la Matrice de Translation.
    /// </summary>
    public class C_Event_Translate : INotifyPropertyChanged
    {
        private int _Value;
        private int _ValBased1;
        private int _ValBased3;
        private string _Label = "Label";

        /// <summary>
        /// Libellé pour l'interface graphique (TextBlock ou équivalent)
        /// </summary>
        public string Label
        {
            get { return _Label; }
            set { _Label = value; DoPropertyChanged("Label"); }
        }

        /// <summary>
        /// Valeur réelle synchronisée avec l'autre coté.
        /// </summary>
        public int Value
        {
            get { return _Value; }
            set { _Value = value; DoPropertyChanged("Value"); }
        }

        /// <summary>
        /// Valeur numérique pour l'interface graphique pour un affichage en base 1 (1, 2, 3, ...)
        /// </summary>
        public int ValBased1
        {
            get { return _ValBased1; }
            set { _ValBased1 = value; DoPropertyChanged("ValBased1"); }
        }

        /// <summary>
        /// Valeur numérique pour l'interface graphique pour un affichage en base 3.
        /// </summary>
        public int ValBased3
        {
            get { return _ValBased3; }
            set { _ValBased3 = value; DoPropertyChanged("ValBased3"); }
        }

        /// <summary>
        /// Indique si on montre ou cache le control. Dans ce cas le control visible='hidden' pour TextBlockVisibility.
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; DoPropertyChanged("Visible"); }
        }
        private bool _Visible = true;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void DoPropertyChanged(string pn)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(pn));
        }
    }



    public class C_IpSorterComparer : IComparer<object>, Syncfusion.Data.ISortDirection
    {
        private ListSortDirection _SortDirection;

        public int Compare(object x, object y)
        {
            // Both items must be Cfg_Device with a non-null IpSorter made of integer parts, or
            // this throws.
            string[] sx = (x as Cfg_Device).IpSorter.Split('.');
            string[] sy = (y as Cfg_Device).IpSorter.Split('.');
            for (int i = 0; i < Math.Min(sx.Length, sy.Length); i++)
            {
                int nx = int.Parse(sx[i]);
                int ny = int.Parse(sy[i]);
                if (nx > ny)
                {
                    // Only a difference in the fifth part, or in part count, is inverted for
                    // descending order.
                    if (i == 4 && SortDirection == ListSortDirection.Descending) return -1;
                    return +1;
                }
                else if (nx < ny)
                {
                    if (i == 4 && SortDirection == ListSortDirection.Descending) return +1;
                    return -1;
                }
            }

            //< perfect match
            if (sx.Length > sy.Length)
            {
                if (SortDirection == ListSortDirection.Descending) return -1;
                return +1;
            }
            else if (sx.Length < sy.Length)
            {
                if (SortDirection == ListSortDirection.Descending) return +1;
                return -1;
            }
            else
                return 0;

        }

        public ListSortDirection SortDirection
        {
            get => _SortDirection;
            set => _SortDirection = value;
        }
    }

    /// <summary>
    /// Check an IP
    /// </summary>
    public class C_Rule_IpAddr : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null) return new ValidationResult(false, "null");

            string txt = value.ToString();
            try
            {
                // Only the IpAddr.IsValidString result decides; any exception from it is also
                // reported as invalid.
                if (!IpAddr.IsValidString(txt)) return new ValidationResult(false, "Invalid IP");
            }
            catch (Exception ex)
            {
                return new ValidationResult(false, "error");
            }

            return new ValidationResult(true, null);
        }
    }

    public class GridCellComboBoxRendererDropdown : GridCellComboBoxRenderer
    {
        private ComboBox c;
        private object o1;

        public override void OnInitializeEditElement(Syncfusion.UI.Xaml.Grid.DataColumnBase dataColumn, ComboBox uiElement, object dataContext)
        {
            base.OnInitializeEditElement(dataColumn, uiElement, dataContext);
        }

        protected override void OnEditElementLoaded(object sender, RoutedEventArgs e)
        {
            base.OnEditElementLoaded(sender, e);
            c = (ComboBox)sender;
            // The dropdown opens as soon as the editor loads, so one click into the cell shows the
            // list.
            c.IsDropDownOpen = true;
            o1 = c.SelectedItem;
        }
    }

    /// <summary>
    /// Multi range for IncDecUpDown
    /// </summary>
    public static class MultiStep
    {
        /// <summary>
        /// Attached property only carries the ranges; this class does not read it.
        /// </summary>
        public static readonly DependencyProperty RangesProperty = DependencyProperty.RegisterAttached("Ranges", typeof(MultiRangesStep<double>), typeof(MultiStep));
        public static void SetRanges(DependencyObject dp, MultiRangesStep<double> value) => dp.SetValue(RangesProperty, value);
        public static MultiRangesStep<double> GetRanges(DependencyObject dp) => (MultiRangesStep<double>)dp.GetValue(RangesProperty);
    }
}
