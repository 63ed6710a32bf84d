/*
 * Card control that shows one neighboring device: its image, IP, product, description and a port
 * label chosen from a combo box. AddBindingDevices binds the dependency properties one-way to a
 * device and fills PortNamesView with its port names, or with a single edit button when it has
 * none; AddPortBinding then binds Port to a configuration block. Choosing the button item opens a
 * text dialog, and SetPortName puts its result at the top of PortNamesView. The control is its own
 * DataContext, so the XAML binds straight to these properties; Image raises PropertyChanged
 * because it is a plain property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ShareIxneren.Devices;
using ShareIxneren.Interfaces;
using TopologyGraphic.Images;
using TopologyGraphic.Forms;
using System.Collections.ObjectModel;
using TopologyGraphic.Global;
using IXNEREN.Translates;
using System.Net.Sockets;

namespace TopologyGraphic.Core.Device.Items
{
    /// <summary>
    /// Interaction logic for NeighborNode.xaml
    /// </summary>
    public partial class NeighborNode : UserControl, INotifyPropertyChanged
    {
        #region Properties
        public static readonly DependencyProperty IPProperty = DependencyProperty.Register(
            "IP", typeof(IPAddress), typeof(NeighborNode),
            new UIPropertyMetadata(IPAddress.None));

        public static readonly DependencyProperty ProductProperty = DependencyProperty.Register(
            "Product", typeof(string), typeof(NeighborNode),
            new UIPropertyMetadata(TM_Text.Unknown));

        public static readonly DependencyProperty ProductTypeProperty = DependencyProperty.Register(
            "ProductType", typeof(ProductType), typeof(NeighborNode),
            new UIPropertyMetadata(ProductType.Unknown));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description", typeof(string), typeof(NeighborNode),
            new UIPropertyMetadata("???"));

        public static readonly DependencyProperty PortProperty = DependencyProperty.Register(
            "Port", typeof(string), typeof(NeighborNode),
            new FrameworkPropertyMetadata("???", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// The default list holds one placeholder text entry; AddBindingDevices rebinds PortNames
        /// to PortNamesView.
        /// </summary>
        public static readonly DependencyProperty PortNamesProperty = DependencyProperty.Register(
            "PortNames", typeof(IEnumerable<KeyValuePair<string, ComboBoxItemType>>), typeof(NeighborNode),
            new UIPropertyMetadata(new KeyValuePair<string, ComboBoxItemType>[]{
                new KeyValuePair<string, ComboBoxItemType>("???!!!", ComboBoxItemType.Text) }));


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Used only by Image; the dependency properties notify through WPF's own mechanism.
        /// </summary>
        private void NotifyOfPropertyChange(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        private Image _image;
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                NotifyOfPropertyChange("Image");
            }
        }

        /// <summary>
        /// Gets or sets the IP of device.
        /// </summary>
        /// <value>
        /// The IP of device.
        /// </value>
        public IPAddress IP
        {
            get { return (IPAddress)GetValue(IPProperty); }
            set { SetValue(IPProperty, value); }
        }

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        /// <value>
        /// The product.
        /// </value>
        public string Product
        {
            get { return (string)GetValue(ProductProperty); }
            set { SetValue(ProductProperty, value); }
        }

        public ProductType ProductType
        {
            get { return (ProductType)GetValue(ProductTypeProperty); }
            set { SetValue(ProductTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public string Port
        {
            get { return (string)GetValue(PortProperty); }
            set { SetValue(PortProperty, value); }
        }

        /// <summary>
        /// Gets or sets the port list.
        /// </summary>
        /// <value>
        /// The port names.
        /// </value>
        public IEnumerable<KeyValuePair<string, ComboBoxItemType>> PortNames
        {
            get { return (IEnumerable<KeyValuePair<string, ComboBoxItemType>>)GetValue(PortNamesProperty); }
            set { SetValue(PortNamesProperty, value); }
        }




        /// <summary>
        /// Ip and the Label_ properties return translated captions for the XAML labels, not device
        /// data.
        /// </summary>
        public string Ip
        {
            get { return TM_Text.Ip; }
        }
        public string Label_Product
        {
            get { return TM_Text.Product; }
        }
        public string Label_Port
        {
            get { return TM_Text.Port; }
        }
        public string Label_Description
        {
            get { return TM_Text.Description; }
        }
        /// <summary>
        /// Backing list of combo box items: Text entries are port labels, and the Button entry
        /// opens the editor.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, ComboBoxItemType>> _portNamesView = new ObservableCollection<KeyValuePair<string, ComboBoxItemType>>();
        public ObservableCollection<KeyValuePair<string, ComboBoxItemType>> PortNamesView
        {
            get { return _portNamesView; }
        }

        #endregion

        public NeighborNode()
        {
            InitializeComponent();
            DataContext = this;

            SetImage("pack://application:,,,/TopologyGraphic;component/Images/Png/unknown.png");
        }

        public void SetImage(string uriString)
        {
            SetImage(new Uri(uriString));
        }
        /// <summary>
        /// Loads the image scaled to 120 × 120 through ImageManager. If that throws, execution
        /// pauses in an attached debugger and the bundled unknown.png is used instead.
        /// </summary>
        public void SetImage(Uri uriString)
        {
            ImageSource image = null;
            try
            {
                image = ImageManager.ResizeImage(uriString, 120, 120);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();

                image = new System.Windows.Media.Imaging.BitmapImage(
                    new Uri("pack://application:,,,/TopologyGraphic;component/Images/Png/unknown.png"));
            }

            // Freezing makes the bitmap immutable, so it can also be used from threads other than
            // the one that created it.
            image.Freeze();

            // Capping the size at the bitmap's own size keeps the layout from stretching it
            // larger.
            Image = new Image() { Source = image, MaxHeight = image.Height, MaxWidth = image.Width };
        }

        public void AddBindingDevices(ICollection<IDevice> devices)
        {
            // Only zero or one device is supported, and more throw NotImplementedException with
            // this frame's location. An empty collection just clears the port list, and devices
            // that are not IDeviceIP are skipped.
            if (devices.Count > 1)
                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());

            PortNamesView.Clear();

            foreach (var device in devices)
            {
                if (device is IDeviceIP)
                {
                    var ixnerenDevice = device as IDeviceIP;

                    // Bindings are one-way, so device changes update the card but nothing flows
                    // back.
                    SetBinding(IPProperty, ixnerenDevice, "Ip");
                    SetBinding(ProductProperty, ixnerenDevice, "Product");
                    SetBinding(ProductTypeProperty, ixnerenDevice, "ProductType");
                    SetBinding(DescriptionProperty, ixnerenDevice, "Description");
                    // A device without port names gets only the "<Edit...>" button entry, so the
                    // user can type a label.
                    if (((IDevice)ixnerenDevice).PortNames.Count() == 0)
                        PortNamesView.Add(new KeyValuePair<string, ComboBoxItemType>("<" + TM_Text.Edit + "...>", ComboBoxItemType.Button));
                    else
                    {
                        foreach (var item in ((IDevice)ixnerenDevice).PortNames)
                            PortNamesView.Add(new KeyValuePair<string, ComboBoxItemType>(item, ComboBoxItemType.Text));
                    }
                    // PortNames follows this control's own PortNamesView, replacing the
                    // placeholder default.
                    SetBinding(PortNamesProperty, this, "PortNamesView");
                    SetImage(ixnerenDevice.GetImageUri());

                    // When the user image of this device changes, the card reloads it, this time
                    // from the miniature image URI.
                    Model.Instance.UserImages.TrackChanges(device, new Action(() =>
                        {
                            SetImage(((IDevice)ixnerenDevice).GetMiniatureImageUri());
                        }));
                }
            }
        }
        /// <summary>
        /// The binding has no mode, so it takes the two-way default from PortProperty's metadata,
        /// and changes to Port reach block.DevicePort.
        /// </summary>
        public void AddPortBinding(Cfg_BlockDevMulti block)
        {
            var binding = new Binding();
            binding.Path = new PropertyPath("DevicePort");
            binding.Source = block;
            BindingOperations.SetBinding(this, PortProperty, binding);

            // A label already stored in the block is added to the list only when it holds no Text
            // entries, so the label still shows when the device gave no port names.
            if (!string.IsNullOrEmpty(Port))
                if (PortNamesView.Where(x => x.Value == ComboBoxItemType.Text).Count() == 0)
                    SetPortName(Port);
        }

        private BindingExpressionBase SetBinding(DependencyProperty targetProperty, object SourceObject, string SourcePropertyName)
        {
            // Uses the source's runtime type to find the property.
            return SetBinding(targetProperty, SourceObject, SourcePropertyName, SourceObject.GetType());
        }
        private BindingExpressionBase SetBinding(DependencyProperty targetProperty, object SourceObject, string SourcePropertyName, Type sourceType)
        {
            var binding = new Binding();
            // The "(0)" path refers to the PropertyInfo passed as its parameter, so the property
            // is resolved from the given type rather than by name at bind time.
            binding.Path = new PropertyPath("(0)", sourceType.GetProperty(SourcePropertyName));
            binding.Source = SourceObject;
            binding.Mode = BindingMode.OneWay;

            return BindingOperations.SetBinding(this, targetProperty, binding);
        }

        /// <summary>
        /// Reacts only to a single newly selected item. Picking the Button entry opens Form_Text
        /// near the mouse, prefilled with the label that was selected before.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 1)
            {
                if (e.AddedItems[0] is KeyValuePair<string, ComboBoxItemType>)
                {
                    var newItem = (KeyValuePair<string, ComboBoxItemType>)e.AddedItems[0];

                    if (newItem.Value == ComboBoxItemType.Button)
                    {
                        var defText = string.Empty;
                        if (e.RemovedItems.Count > 0)
                        {
                            if (e.RemovedItems[0] is KeyValuePair<string, ComboBoxItemType>)
                            {
                                var oldItem = (KeyValuePair<string, ComboBoxItemType>)e.RemovedItems[0];
                                defText = oldItem.Key;
                            }
                        }

                        var textForm = new Form_Text(defText, "Port label");
                        var pt = Mouse.GetPosition(Application.Current.MainWindow);
                        textForm.Left = pt.X - 50;
                        textForm.Top = pt.Y - 50;
                        textForm.ShowDialog();

                        // A confirmed, non-blank label goes to index 0 via SetPortName, and
                        // selecting index 0 shows it.
                        if (textForm.IsOkClosed && !string.IsNullOrWhiteSpace(textForm.Text))
                        {
                            SetPortName(textForm.Text);

                            (sender as ComboBox).SelectedIndex = 0;
                        }
                        else
                        {
                            // On cancel or blank text the previous selection comes back; when the
                            // list holds only the button there is nothing to return to, so the
                            // selection is cleared.
                            if (PortNamesView.Count > 1)
                            {
                                (sender as ComboBox).SelectedItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
                            }
                            else
                                (sender as ComboBox).SelectedItem = null;
                        }
                    }
                }
                else { e.AddedItems[0].Equals("?"); }
            }
        }
        /// <summary>
        /// With exactly one Text entry, non-button entries are removed before the new label is
        /// prepended, so the label is replaced: ["X1", &lt;Edit...&gt;] becomes [new,
        /// &lt;Edit...&gt;]. With none or several Text entries the new label is simply added at the
        /// top.
        /// </summary>
        private void SetPortName(string text)
        {
            if (PortNamesView.Where(x => x.Value == ComboBoxItemType.Text).Count() == 1)
            {
                for (int i = 0; i < PortNamesView.Count; i++) 
                {
                    if (PortNamesView[i].Value != ComboBoxItemType.Button)
                        PortNamesView.RemoveAt(i);
                }
            }
            PortNamesView.Insert(0, new KeyValuePair<string, ComboBoxItemType>(text, ComboBoxItemType.Text));
        }
    }
}
