/*
 * View model behind a LAN firmware upgrade form: it collects devices found on the network, tracks
 * the selection made in the view, builds the list of firmware that fits the selected product and
 * decides whether an upgrade may start. A SearchingLAN instance feeds its own device collection,
 * whose added items are merged into FoudedDevices by IP and watched so that CpuTypeCheck can set
 * IsValidCpu, ErrorLog and OfferFwForUpgrade on them. When a device's program reading completes, a
 * background thread runs a MIOS search whose results are appended to the same list. Changes of
 * SelectedProduct, UserFwFolderPath or HaveFwForOffer reload firmware from the FwContainer
 * database and then from the user folder, and setting SelectedFirmware runs UpgradeCheck to set
 * IsUpgradeEnabled. HaveFwForOffer is a dependency property bound to SelectedProducts through a
 * converter, and the IDataErrorInfo indexer turns FirmwarePathValidationError into a message for
 * the folder path field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using IXNEREN.Translates;
using IXNEREN.Share;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using IXNEREN.Share.FirmwareHandler;
using DeviceGenerator;
using Syncfusion.Data.Extensions;

namespace IXNEREN.Simuland4.Forms
{
    public class Form_UpgradeLanVM : DependencyObject, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Devices shown to the view. Filled by FoudedDevices_CollectionChanged from the search's
        /// own collection and by MIOS search results, which go in as Cfg_DeviceMiosFound entries.
        /// </summary>
        private readonly ObservableCollection<Cfg_DeviceIxnerenFound> _foudedDevices;
        private readonly ObservableCollection<Form_UpgradeLanProcess> _joinedProccess = new ObservableCollection<Form_UpgradeLanProcess>();
        /// <summary>
        /// Manual-reset event that each MIOS search thread waits on. AbortMiosSearch sets it and
        /// ResetMiosSearch clears it; while it stays set, a newly started thread passes its wait at
        /// once.
        /// </summary>
        private readonly EventWaitHandle wait = new ManualResetEvent(false);
        /// <summary>
        /// One-shot timer: RestartResfreshTimer starts it and DispatcherTimer_Tick stops it, so it
        /// fires once per restart after the interval set in the constructor.
        /// </summary>
        private readonly DispatcherTimer _dispatcherTimer = new DispatcherTimer();
        private bool _selectedProductsAreOfTheSameType;
        private bool _selectedProductsAreAlive;
        private bool _showComboBoxWatermark;
        private bool _isUpgradeEnabled;
        /// <summary>
        /// Starts true so the view treats refresh as available before the timer has ever run.
        /// </summary>
        private bool _refreshTimerExpired = true;
        private bool _incompatibleFlash;

        private string _userFwFolderPath = string.Empty;
        private string _comboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_CanSelect;

        private FwBase _selectedFirmware;
        private Cfg_DeviceIxnerenFound _selectedProduct;
        private ObservableCollection<object> _selectedProducts;
        private FwParserHandler _fwParserHandler;
        private ObservableCollection<FwBase> _firmwaresAvailable = new ObservableCollection<FwBase>();

        #region FirmwarePathValidationError
        /// <summary>
        /// Set by UpdateFwFilesUserPath and read by the IDataErrorInfo indexer to pick the message
        /// for the folder path field.
        /// </summary>
        public IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError FirmwarePathValidationError
        {
            get; private set;
        }
        #endregion FirmwarePathValidationError

        #region HaveFwForOffer Dependency Property
        /// <summary>
        /// One-way converter used by the binding from SelectedProducts to HaveFwForOffer; the
        /// binding only flows towards HaveFwForOffer, so ConvertBack throws.
        /// </summary>
        private class FwOfferConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
            {
                if (value != null)
                {
                    // Ixneren devices offer firmware only when every selected one has
                    // OfferFwForUpgrade. A selection of only MIOS devices always offers. An empty
                    // or null selection never offers.
                    if (((value as IEnumerable).OfType<Cfg_DeviceIxnerenFound>().Count() > 0))
                    {
                        // Uses All, so one selected device with OfferFwForUpgrade false turns the
                        // offer off for the whole selection; for example two devices with true and
                        // false give false.
                        return ((value as IEnumerable).OfType<Cfg_DeviceIxnerenFound>().All(x => x.OfferFwForUpgrade));
                    }
                    else if ((value as IEnumerable).OfType<Cfg_DeviceMiosFound>().Count() > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            public object ConvertBack(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        private HashSet<Cfg_DeviceIxnerenFound> _offerBound = new HashSet<Cfg_DeviceIxnerenFound>();

        /// <summary>
        /// Subscribes to PropertyChanged of each Cfg_DeviceIxnerenFound in the given collection, so
        /// that a change of OfferFwForUpgrade re-runs the converter; the binding by itself only
        /// re-evaluates when SelectedProducts raises its own change. The parameter, not the field
        /// of the same name, is walked. Only the items present when this runs are hooked.
        /// </summary>
        private void HookOfferFwForUpgradeChanged(IEnumerable<object> _selectedProducts)
        {
            if (_selectedProducts != null)
            {
                foreach (Cfg_DeviceIxnerenFound selProd in _selectedProducts.OfType<Cfg_DeviceIxnerenFound>())
                {
                    selProd.PropertyChanged += OnOfferFwForUpgradeChanged;
                }
            }
        }

        /// <summary>
        /// Removes the handler added by HookOfferFwForUpgradeChanged; the SelectedProducts setter
        /// calls it on the old collection before the new one is hooked.
        /// </summary>
        private void UnhookOfferFwForUpgradeChanged(IEnumerable<object> _selectedProducts)
        {
            if (_selectedProducts != null)
            {
                foreach (Cfg_DeviceIxnerenFound selProd in _selectedProducts.OfType<Cfg_DeviceIxnerenFound>())
                {
                    selProd.PropertyChanged -= OnOfferFwForUpgradeChanged;
                }
            }
        }
        /// <summary>
        /// Re-evaluates HaveFwForOffer DependencyProperty when product's fw upgrade offer status chnages
        /// </summary>
        /// <param name="sender">Cfg_DeviceIxnerenFound, the _selectedProducts collection element</param>
        /// <param name="e">OfferFwForUpgradeChanged</param>
        private void OnOfferFwForUpgradeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Cfg_DeviceIxnerenFound.OfferFwForUpgrade))
            {
                // Invoke runs the update synchronously on this object's dispatcher thread, since
                // the binding expression belongs to that thread while the device may raise the
                // event from elsewhere.
                this.Dispatcher.Invoke(()=>
                {
                    // UpdateTarget makes the binding read SelectedProducts through
                    // FwOfferConverter again; the collection reference has not changed, so nothing
                    // else would trigger a new evaluation.
                    BindingOperations.GetBindingExpression (this, HaveFwForOfferProperty).UpdateTarget();
                }
                );
            }
        }

        private void SetBinding_HaveFwForOffer_SelectedProduct()
        {
            // Binds HaveFwForOffer to this object's SelectedProducts through FwOfferConverter.
            // Because the source is this view model, each PropertyChanged for SelectedProducts
            // re-evaluates the binding.
            BindingOperations.SetBinding
                (this,
                HaveFwForOfferProperty,
                new Binding(nameof(SelectedProducts))
                {
                    Source = this,
                    Converter = new FwOfferConverter()
                }
                );
        }

        public bool HaveFwForOffer
        {
            get { return (bool)GetValue(HaveFwForOfferProperty); }
            set
            {
                SetValue(HaveFwForOfferProperty, value);
            }
        }

        /// <summary>
        /// The handler is called directly rather than through DoPropertyChanged, so subscribers of
        /// the PropertyChanged event are not told of HaveFwForOffer changes; only the firmware
        /// reload runs.
        /// </summary>
        private static void OnHaveFwForOfferPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as Form_UpgradeLanVM).Form_UpgradeLanVM_PropertyChanged(sender, new PropertyChangedEventArgs(nameof(HaveFwForOffer)));
        }

        /// <summary>
        /// Defaults to false, so no database firmware is offered until the binding yields true.
        /// </summary>
        public static readonly DependencyProperty HaveFwForOfferProperty =
            DependencyProperty.Register("HaveFwForOffer", typeof(bool), typeof(Form_UpgradeLanVM),
            new FrameworkPropertyMetadata(false, OnHaveFwForOfferPropertyChanged));

        #endregion

        /// <summary>
        /// Marks the wait as over and stops the timer, so Tick fires once per RestartResfreshTimer
        /// call.
        /// </summary>
        void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            this.RefreshTimerExpired = true;
            _dispatcherTimer.Stop();
        }

        /// <summary>
        /// RefreshTimerExpired stays false from this call until the next Tick, one interval later.
        /// </summary>
        public void RestartResfreshTimer()
        {
            _dispatcherTimer.Start();
            this.RefreshTimerExpired = false;
        }

        public bool RefreshTimerExpired
        {
            get
            {
                return _refreshTimerExpired;
            }
            private set
            {
                _refreshTimerExpired = value;
                DoPropertyChanged("RefreshTimerExpired");
            }
        }

        /// <summary>
        /// The initial evaluation of the HaveFwForOffer binding reads the lazily created, empty
        /// SelectedProducts, which the converter maps to false, equal to the default, so no
        /// firmware reload runs during construction.
        /// </summary>
        public Form_UpgradeLanVM()
        {
            this.IsUpgradeEnabled = false;

            _foudedDevices = new ObservableCollection<Cfg_DeviceIxnerenFound>();
            Searching = new SearchingLAN();
            Searching.PgmReadingComplete += Searching_PgmReadingComplete;
            Searching.FoudedDevices.CollectionChanged += FoudedDevices_CollectionChanged;
            this.PropertyChanged += Form_UpgradeLanVM_PropertyChanged;
            SetBinding_HaveFwForOffer_SelectedProduct();

            _dispatcherTimer.Tick += DispatcherTimer_Tick;
            // Interval of 1 second and 800 milliseconds between RestartResfreshTimer and the Tick
            // that sets RefreshTimerExpired.
            _dispatcherTimer.Interval = new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 1, milliseconds: 800);
        }

        /// <summary>
        /// Detaches the handlers added in the constructor, the selection hooks and the CPU check
        /// handlers of the listed devices.
        /// </summary>
        ~Form_UpgradeLanVM()
        {
            Searching.PgmReadingComplete -= Searching_PgmReadingComplete;
            Searching.FoudedDevices.CollectionChanged -= FoudedDevices_CollectionChanged;
            this.PropertyChanged -= Form_UpgradeLanVM_PropertyChanged;

            UnhookOfferFwForUpgradeChanged(_selectedProducts);

            UnhookCpuTypeCheck();
        }

        /// <summary>
        /// Detaches ItemCpuCheck_PropertyChanged from each device currently in FoudedDevices.
        /// </summary>
        private void UnhookCpuTypeCheck()
        {
            if (_foudedDevices != null)
            {
                foreach (Cfg_DeviceIxnerenFound item in _foudedDevices.OfType<Cfg_DeviceIxnerenFound>())
                {
                    item.PropertyChanged -= ItemCpuCheck_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Method is execute when selected product is founded
        /// </summary>
        /// <param name="sender">SearchingLan</param>
        /// <param name="e">Cfg_DeviceIp selected product</param>
        private void Searching_PgmReadingComplete(object sender, Cfg_DeviceIp e)
        {
            // A null reading or one from the loopback address is ignored.
            if (e == null || IPAddress.Parse("127.0.0.1").Equals(e.Ip))
            {
                return;
            }
            // Runs the SelectedProduct branch of the handler on the dispatcher, synchronously, so
            // firmware lists are rebuilt with the freshly read program data. This happens before
            // the IP lookup, so it runs even when no listed device matches.
            this.Dispatcher.Invoke(new Action(() => Form_UpgradeLanVM_PropertyChanged(null, new PropertyChangedEventArgs("SelectedProduct"))));
            // find founded device to get instance of device, name of property (device.Name) e. ipconn
            Cfg_DeviceIxnerenFound device = FoudedDevices.FirstOrDefault(x => x.IpConn.Equals(e.Ip));
            if (device != null)
            {
                // start new thread for mios search about "boot" state, Cpu, serial etc..
                var thred = new Thread(() =>
                {
                    var miosSearching = new SearchingMIOS(device);
                    miosSearching.SearchCompleted += MiosSearching_SearchCompleted;
                    miosSearching.StartSearch();
                    // Blocks for at most 30000 milliseconds, or less if AbortMiosSearch sets the
                    // event; then the MIOS search is aborted and its handler removed.
                    wait.WaitOne(30000);
                    miosSearching.Abort();
                    miosSearching.SearchCompleted -= MiosSearching_SearchCompleted;
                    Thread.CurrentThread.Abort();
                });
                C_ShareGlobal.SetThreadLanguage(thred);
                thred.Name = "Mios Search Thread";
                // A background thread does not keep the process alive if the form closes while it
                // waits.
                thred.IsBackground = true;
                thred.Start();
            }
        }

        /// <summary>
        /// Releases every MIOS search thread currently waiting; ResetMiosSearch must be called
        /// before a new search, or its thread will not wait at all.
        /// </summary>
        public void AbortMiosSearch()
        {
            wait.Set();
        }

        public void ResetMiosSearch()
        {
            wait.Reset();
        }

        /// <summary>
        /// Stops the LAN search and releases the waiting MIOS search threads.
        /// </summary>
        public void AbortAllSearch()
        {
            Searching.Abort();
            AbortMiosSearch();
        }

        /// <summary>
        /// Dispatches this object's own property changes. Order matters: UpdateFwFilesDB clears
        /// FirmwaresAvailable and the selected firmware, UpdateFwFilesUserPath then appends folder
        /// firmware, and the watermark is computed last from the result. Run the other way round,
        /// the folder entries would be cleared.
        /// </summary>
        private void Form_UpgradeLanVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(SelectedProduct): case nameof(UserFwFolderPath): case nameof(HaveFwForOffer):
                    UpdateFwFilesDB();
                    UpdateFwFilesUserPath();
                    UpdateComboboxWatermark();
                    break;
                // UpgradeCheck already ran in the SelectedFirmware setter, so only the watermark
                // needs updating.
                case nameof(SelectedFirmware):
                    UpdateComboboxWatermark();
                    break;
            }
        }

        /// <summary>
        /// Method is execute when value is putt into FoudedDevices collection
        /// </summary>
        /// <param name="sender">sender in collection</param>
        /// <param name="e">data ib collection</param>
        private void FoudedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added items are handled; removals and resets of the search's collection leave
            // FoudedDevices unchanged.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Cfg_DeviceIxnerenFound item in e.NewItems.OfType<Cfg_DeviceIxnerenFound>())
                {
                    // IsAlive is set before the lookup so the value copied into an existing entry
                    // below is true.
                    item.IsAlive = true;
                    // The lookup and the insert run under one lock on this view model, so the
                    // check for an existing entry and the Add happen together.
                    lock (this)
                    {
                        Cfg_DeviceIxnerenFound device = FindInFoundedDevices(item.Ip);
                        if (device != null)
                        {
                            // The incoming item stays linked to the listed entry: its later
                            // property changes are copied across by Item_PropertyChanged.
                            item.PropertyChanged += Item_PropertyChanged;
                            // A version of -1 is not copied, so an entry that already holds a
                            // version keeps it along with its version string.
                            if (item.IxnerenVersion != -1)
                            {
                                device.FwVerDeviceString = item.FwVerDeviceString;
                                device.IxnerenVersion = item.IxnerenVersion;
                            }
                            device.IsAlive = item.IsAlive;
                        }
                        else
                        {
                            FoudedDevices.Add(item);
                        }
                        // Both merged and newly added items get the CPU check handler, keyed later
                        // by IP and product.
                        item.PropertyChanged += ItemCpuCheck_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Immart found mios devices into FoudedDevices
        /// </summary>
        /// <param name="sender">search mios class</param>
        /// <param name="e">..</param>
        private void MiosSearching_SearchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Each found MIOS device is marked alive and appended without an IP lookup, unlike
            // Ixneren devices.
            var sm = sender as SearchingMIOS;

            if (sm != null && sm.FoundedDevices != null)
            {
                foreach (Cfg_DeviceMiosFound dev in sm.FoundedDevices)
                {
                    dev.IsAlive = true;
                    // A root version of 3 or more gives a valid CPU; for example 2 gives false,
                    // which keeps UpgradeCheck from enabling the upgrade.
                    if (dev.MiosRootVersion >= 3)
                    {
                        dev.IsValidCpu = true;
                    }
                    else
                    {
                        dev.IsValidCpu = false;
                    }
                    FoudedDevices.Add(dev);
                }
            }
        }

        /// <summary>
        /// Looks up the listed entry with the sender's IP and product, then runs CpuTypeCheck or
        /// sets ErrorLog depending on which property changed.
        /// </summary>
        private void ItemCpuCheck_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Cfg_DeviceIxnerenFound itemInfouded = FindInFoundedDevices((sender as Cfg_DeviceIxnerenFound).Ip, (sender as Cfg_DeviceIxnerenFound).Product);
            if (itemInfouded != null)
            {
                // A reading that becomes valid triggers the CPU check at once.
                if (e.PropertyName == nameof(Cfg_DeviceIxnerenFound.IsValid) && (sender as Cfg_DeviceIxnerenFound).IsValid)
                {
                    this.CpuTypeCheck(itemInfouded);
                }
                else if (e.PropertyName == nameof(Cfg_DeviceIxnerenFound.IxnerenProduct) ||
                    e.PropertyName == nameof(Cfg_DeviceIxnerenFound.Serial) ||
                    e.PropertyName == nameof(Cfg_DeviceIxnerenFound.IxnerenVersion))
                {
                    // The check needs a known product, a usable serial and a version other than
                    // -1; for example a serial of "-" sets the unknown serial or firmware version
                    // text instead.
                    if (itemInfouded.IxnerenProduct != ProductIxneren.Unknown &&
                        itemInfouded.Serial != "0" &&
                        itemInfouded.Serial != "-" &&
                        itemInfouded.Serial != String.Empty &&
                        itemInfouded.Serial != null &&
                        itemInfouded.IxnerenVersion != -1)
                    {
                        this.CpuTypeCheck(itemInfouded);
                    }
                    else
                    {
                       itemInfouded.ErrorLog = TM_Text.UnknownSerialNumberOrFwVersion;
                    }
                }
                else if (e.PropertyName == nameof(Cfg_DeviceIxnerenFound.IsValidCpu) || e.PropertyName == nameof(Cfg_DeviceIxnerenFound.IsAlive))
                {
                    // IsAlive is compared with == false, so a null IsAlive does not set the error;
                    // only an explicit false or an invalid CPU does.
                    if (!itemInfouded.IsValidCpu || itemInfouded.IsAlive == false)
                    {
                        itemInfouded.ErrorLog = TM_Text.UpgradeFwIcoInfoError;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the property named in the event from the incoming item to the listed entry with
        /// the same IP, using reflection so any readable and writable property is mirrored.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != null)
            {
                Cfg_DeviceIxnerenFound item = sender as Cfg_DeviceIxnerenFound;
                if (item != null)
                {
                    Cfg_DeviceIxnerenFound itemInfouded = FindInFoundedDevices(item.Ip);
                    if (itemInfouded != null)
                    {
                        try
                        {
                            // A name the type lacks gives a null PropertyInfo and a null name
                            // throws; either way the exception ends in the catch below.
                            PropertyInfo pi = typeof(Cfg_DeviceIxnerenFound).GetProperty(e.PropertyName);
                            if (pi.CanWrite && pi.CanRead)
                            {
                                // An entry in boot mode is not overwritten by an item that is not
                                // in boot. For example, with the listed entry InBoot true and the
                                // item InBoot false, a Serial change copies nothing.
                                if (itemInfouded.InBoot && !item.InBoot)
                                {
                                    return;
                                }
                                pi.SetValue(itemInfouded, pi.GetValue(item, null), null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the reflection copy is discarded and the entry
                            // keeps its old value.
                            ex.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find device into a FoudedDevices
        /// Find device with same attribute, but 
        /// </summary>
        /// <param name="ip">ipAddress</param>
        /// <param name="product">product</param>
        /// <returns>device if device founded</returns>
        private Cfg_DeviceIxnerenFound FindInFoundedDevices(IPAddress ip, string product = "")
        {

            IEnumerable<Cfg_DeviceIxnerenFound> device;
            lock (FoudedDevices)
            {
                // Only exact Cfg_DeviceIxnerenFound instances match, so derived types such as MIOS
                // devices are left out. ToList takes a snapshot under the lock. The Where runs
                // lazily on that snapshot.
                device = FoudedDevices.ToList().Where(x => x.IpConn.Equals(ip) && x.GetType() == typeof(Cfg_DeviceIxnerenFound));
            }
            // One match is returned as is and none gives null. With several matches, the product
            // decides when given, otherwise the first non-virtual entry wins; for example two
            // entries at one IP, one virtual, return the other one. Either lookup can give null.
            if (device.Count() == 1)
            {
                return device.First();
            }
            else if (device.Count() == 0)
            {
                return null;
            }
            else
            {
                if (!String.IsNullOrEmpty(product))
                {
                    return device.FirstOrDefault(x => x.Product.Equals(product));
                }
                else
                {
                    return device.FirstOrDefault(x => !x.IsVirtual);
                }
            }
        }

        /// <summary>
        /// Check is selected firmware not empty,
        /// if SelectedFirmware is valid set IsUpgradeEnabled "true"
        /// else set IsUpgradeEnabled "false"
        /// </summary>
        private void UpgradeCheck()
        {
            // Without both a firmware and a product the upgrade stays disabled.
            if (this.SelectedFirmware == null || this.SelectedProduct == null)
            {
                IsUpgradeEnabled = false;
                return;
            }

            bool fileExist = false;
            Type type = this.SelectedFirmware.GetType();
            // Database firmware only needs its file to exist on disk, whatever its type.
            if (this.SelectedFirmware.FwParsedFrom == FwParsedFrom.DB)
            {
                if (type == typeof(FwIxnerenMain) || type == typeof(FwMiosMain))
                {
                    if (File.Exists(this.SelectedFirmware.File.FullName))
                    {
                        fileExist = true;
                    }
                }
                else
                {
                    if (File.Exists(this.SelectedFirmware.File.FullName))
                    {
                        fileExist = true;
                    }
                }
            }
            else if (this.SelectedFirmware.FwParsedFrom == FwParsedFrom.Path)
            {
                if (!string.IsNullOrEmpty(this.UserFwFolderPath))
                {
                    if (File.Exists(this.SelectedFirmware.File.FullName))
                    {
                        fileExist = true;
                    }
                }
            }
            // The product's CPU check result gates the upgrade as well as the file.
            if (fileExist && SelectedProduct.IsValidCpu)
            {
                IsUpgradeEnabled = true;
            }
            else
            {
                IsUpgradeEnabled = false;
            }
            // IncompatibleFlash is reset on every check that passes the null test.
            IncompatibleFlash = false;
        }

        /// <summary>
        /// Update list of firmware from ixneren database
        /// </summary>
        private void UpdateFwFilesDB()
        {
            // db search
            if (SelectedProduct == null)
            {
                // With no product the previous list and selection are left in place.
                return;
            }
            FirmwaresAvailable.Clear();
            // Assigning null runs UpgradeCheck through the setter, which disables the upgrade
            // until a firmware is chosen again.
            SelectedFirmware = null;

            // When HaveFwForOffer is false the database adds nothing and the list stays empty for
            // the folder step.
            if (this.HaveFwForOffer)
            {
                // MIOS devices are tested first because Cfg_DeviceMiosFound entries are also
                // Cfg_DeviceIxnerenFound, as their Add to FoudedDevices shows.
                Cfg_DeviceMiosFound miosDevice = SelectedProduct as Cfg_DeviceMiosFound;
                List<FwBase> fwBases;

                if (miosDevice != null)
                {
                    // An unknown MIOS product gets no database firmware.
                    if (miosDevice.MiosProduct == ProductMios.Unknown)
                        return;

                    fwBases = FwContainer.Instance.GetFirmwaresForProduct((Enum)miosDevice.MiosProduct);

                    // Each firmware is tagged as coming from the database so UpgradeCheck applies
                    // the database rule. The collection object is replaced, and a null result
                    // keeps the cleared one.
                    FirmwaresAvailable = fwBases?.Select(fw => { fw.FwParsedFrom = FwParsedFrom.DB; return fw; }).ToObservableCollection() ?? FirmwaresAvailable;
                    // Selecting the first firmware, or null when there is none, runs UpgradeCheck
                    // through the setter.
                    SelectedFirmware = fwBases?.FirstOrDefault();
                }
                else
                {
                    Cfg_DeviceIxnerenFound ixnerenDevice = SelectedProduct;
                    if (ixnerenDevice != null)
                    {
                        // An unknown product gets no database firmware.
                        if (ixnerenDevice.IxnerenProduct == ProductIxneren.Unknown)
                            return;

                        fwBases = FwContainer.Instance.GetFirmwaresForProduct((Enum)ixnerenDevice.IxnerenProduct);

                        // Same tagging and replacement as for MIOS devices.
                        FirmwaresAvailable = fwBases?.Select(fw => { fw.FwParsedFrom = FwParsedFrom.DB; return fw; }).ToObservableCollection() ?? FirmwaresAvailable;
                        SelectedFirmware = fwBases?.FirstOrDefault();
                    }
                }
            }
        }
        
        private void UpdateFwFilesUserPath()
        {
            // An empty path returns without touching the list or FirmwarePathValidationError.
            if (string.IsNullOrEmpty(UserFwFolderPath))
                return;

            if (System.IO.Directory.Exists(UserFwFolderPath))
            {
                List<FileInfo> fileInformations = new List<FileInfo>();
                int invalidProductCount = 0;
                int invalidFileCount = 0;
                int correctFileCount = 0;

                // Only files directly in the folder are read, with no filter on name or extension.
                foreach (var filePath in System.IO.Directory.GetFiles(UserFwFolderPath, "*", SearchOption.TopDirectoryOnly))
                {
                    fileInformations.Add(new FileInfo(filePath));
                }

                if (fileInformations.Count > 0)
                {
                    List<FwBase> fwBases = null;

                    foreach (var fi in fileInformations)
                    {
                        // A file that does not parse, or any file while no product is selected,
                        // counts as invalid.
                        FwBase fw = _fwParserHandler.ParseFile(fi, false);
                        if (fw != null && SelectedProduct != null)
                        {
                            FwIxneren fwIxneren = fw as FwIxneren;
                            // The types are compared exactly: Ixneren firmware only fits a plain
                            // Cfg_DeviceIxnerenFound and MIOS firmware only a Cfg_DeviceMiosFound.
                            // Any other pairing counts as a wrong product.
                            if (fwIxneren != null && SelectedProduct.GetType() == typeof(Cfg_DeviceIxnerenFound))
                            {
                                // The file fits when any product listed in the firmware equals the
                                // device's product.
                                if (fwIxneren.IxnerenProducts.Any(x => x == ((Cfg_DeviceIxneren)SelectedProduct).IxnerenProduct))
                                {
                                    fwBases = (fwBases == null) ? new List<FwBase>() { fw } : fwBases.Concat(new List<FwBase>() { fw }).ToList();
                                    correctFileCount++;
                                }
                                else
                                {
                                    invalidProductCount++;
                                }
                            }
                            else
                            {
                                FwMios fwMios = fw as FwMios;
                                if (fwMios != null && SelectedProduct.GetType() == typeof(Cfg_DeviceMiosFound))
                                {
                                    if (fwMios.MiosProducts.Any(x => x == ((SelectedProduct as Cfg_DeviceMiosFound).MiosProduct)))
                                    {
                                        fwBases = (fwBases == null) ? new List<FwBase>() { fw } : fwBases.Concat(new List<FwBase>() { fw }).ToList();
                                        correctFileCount++;
                                    }
                                    else
                                    {
                                        invalidProductCount++;
                                    }
                                }
                                else
                                {
                                    invalidProductCount++;
                                }
                            }
                        }
                        else
                        {
                            invalidFileCount++;
                        }
                    }

                    if (correctFileCount > 0)
                    {
                        if (fwBases != null)
                        {
                            // Folder firmware is sorted by version, tagged as coming from the path
                            // and appended after the database entries.
                            FwContainerGenerationHelper.SortFwsListByVersion(fwBases);
                            fwBases.ForEach(fw => { fw.FwParsedFrom = FwParsedFrom.Path; FirmwaresAvailable.Add(fw); });
                            // Exactly one fitting file becomes the selection, being the last item
                            // just added; with several the selection is cleared so the user picks,
                            // even if the database step had chosen one. For example two database
                            // entries plus three folder files leave SelectedFirmware null.
                            if (fwBases.Count == 1)
                            {
                                SelectedFirmware = FirmwaresAvailable[FirmwaresAvailable.Count - 1];
                            }
                            else
                            {
                                SelectedFirmware = null;
                            }
                        }
                        FirmwarePathValidationError = IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.None;
                    }
                    // The incompatibility error is set only when no file fits; with any fitting
                    // file the error is None.
                    if (invalidProductCount > 0 && correctFileCount == 0)
                    {
                        SelectedFirmware = null;
                        FirmwarePathValidationError = IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.FirmwareFoundIncompatible;
                    }
                    // Only unparsable files, with none fitting and none for another product, give
                    // NoFirmwareFound; for example a folder with two text files. A mix of
                    // unparsable and incompatible files gives FirmwareFoundIncompatible.
                    if (invalidFileCount > 0 && correctFileCount == 0 && invalidProductCount == 0)
                    {
                        SelectedFirmware = null;
                        FirmwarePathValidationError = IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.NoFirmwareFound;
                        return;
                    }
                    return;
                }
                else
                {
                    // An existing but empty folder gives NoFirmwareFound.
                    SelectedFirmware = null;
                    FirmwarePathValidationError = IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.NoFirmwareFound;
                    return;
                }
            }
            else
            {
                // A folder that does not exist gives PathInvalid.
                SelectedFirmware = null;
                FirmwarePathValidationError = IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.PathInvalid;
                return;
            }
        }

        /// <summary>
        /// Picks one of three watermark states: firmware listed but none chosen, nothing listed
        /// with no device selected, or nothing listed for the selected device. With a firmware
        /// chosen the watermark is hidden.
        /// </summary>
        private void UpdateComboboxWatermark()
        {
            if (SelectedFirmware == null && FirmwaresAvailable.Count > 0)
            {
                this.ShowComboBoxWatermark = true;
                ComboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_CanSelect;
                return;
            }

            if (SelectedFirmware == null && FirmwaresAvailable.Count == 0)
            {
                // SelectedProducts never returns null, because its getter creates an empty
                // collection.
                if (SelectedProduct == null || SelectedProducts.Count == 0)
                {
                    this.ShowComboBoxWatermark = true;
                    ComboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_NoDeviceSelected;
                    return;
                }
                this.ShowComboBoxWatermark = true;
                ComboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_NoSelect;
                return;
            }
            this.ShowComboBoxWatermark = false;
        }

        /// <summary>
        /// Decides from the device family, boot state, version and serial whether the CPU is valid,
        /// and writes IsValidCpu, ErrorLog and sometimes OfferFwForUpgrade onto the device. The
        /// boolean result mirrors that decision.
        /// </summary>
        private bool CpuTypeCheck(Cfg_DeviceIxnerenFound device)
        {
            if (device == null)
                return false;

            // Mini RS485 - možnost Update firmvaru je pouze pro HW v2.2 a vyšší (ixnerenVersion = 29) - a pokud je pravda "InBoot = true" - pokud "InBoot = false" - možnost Update FW je stejně jako dosud
            DeviceIxneren ixnerenDevice = device.Dev ?? DeviceIxneren.GetVirtualDevice(device.IxnerenProduct, 0);
            if (ixnerenDevice is DeviceIxnerenSwitch)
            {
                int year = 0;
                // The first four serial characters are parsed into year; for example a serial
                // starting "2015" gives 2015, while a shorter or non-numeric one leaves parsed
                // false and year 0.
                bool parsed = device.Serial != null && device.Serial.Length >= 4 && int.TryParse(device.Serial.Substring(0, 4), out year);
                // The pUpgrade application argument accepts the device without any further test.
                if(ApplicationArgs.Instance.IsArgSet("pUpgrade"))
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    return true;
                }
                else if (!device.InBoot && device.IxnerenVersion < 22 || ((!parsed || year < 2013) && year != 1980))
                {
                    device.IsValidCpu = false;
                    device.ErrorLog = TM_Text.UpgradeFwIcoInfoWarning;
                    return false;
                }
                device.IsValidCpu = true;
                device.ErrorLog = null;
                return true;
            }
            else if (ixnerenDevice is DeviceLan232Mini || ixnerenDevice is DeviceLan485Mini)
            {
                int year = 0;
                bool parsed = device.Serial != null && device.Serial.Length >= 4 && int.TryParse(device.Serial.Substring(0, 4), out year);
                // In boot the CPU is always accepted; a version below 29 also withdraws the
                // firmware offer.
                if (device.InBoot)
                {
                    if (device.IxnerenVersion < 29)
                    {
                        device.OfferFwForUpgrade = false;
                    }
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    return true;
                }
                else if (device.IxnerenVersion == 34 || (parsed && year >= 2017))
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    return true;
                }
                else if (device.CPU_Id == HwModel.Dev1512)
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    return true;
                }
                else
                {
                    device.IsValidCpu = true;
                    device.ErrorLog = null;
                    device.OfferFwForUpgrade = false;
                    // [MIOS M002-A0133] FW upgrade of the device is available only for serial number device (probably) since 2017 
                    // (please see more information and details in the Production department).
                    return false;
                }
            }
            // Every other device family is accepted.
            device.IsValidCpu = true;
            device.ErrorLog = null;
            return true;
        }

        /// <summary>
        /// Koneverts fw file name to an firmware version 
        /// </summary>
        /// <param name="filename">Fw file name</param>
        /// <returns>an array of integers with fw version - first ver than subver</returns>
        [Obsolete("Unused - See CheckFlashType() for more info")]
        private IEnumerable<int> ConvertFileToVersion(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                yield break;
            }

            Regex regex = new Regex(@"(?:ver|\s)(\d+)\.(\d{0,4})");
            Match match = regex.Match(filename);

            if (match.Success)
            {
                for (int i = 1; i < match.Groups.Count; i++)
                {
                    if (int.TryParse(match.Groups[i].Value, out int parsedInt))
                        yield return parsedInt;
                }
            }
        }

        /// <summary>
        /// Establish the kind of the device's flash memory, and if it can be used for downgrades
        /// of the device, using the firmware generation (fwGry)
        /// </summary>
        [Obsolete("Unused - Checking FlashType to decide whether we should allow downgrades is not neccessary, see PM 20190222")]
        private bool CheckFlashType(Cfg_DeviceIxnerenFound device, string filename)
        {
            return true;
        }

        private bool AreProductOfTheSameType(IEnumerable<Cfg_DeviceIxnerenFound> productList)
        {
            // An empty or null list is never the same type.
            if (productList == null || productList.Count() == 0)
            {
                return false;
            }
            // A mixed selection of MIOS and Ixneren devices is never the same type. A single
            // device always is.
            if (productList.Count() > 1)
            {
                // if Mios, compare MiosProduct
                if (productList.Any(x => x is Cfg_DeviceMiosFound))
                {
                    // Every item must be MIOS with one MIOS product; for example two MIOS devices
                    // plus one Ixneren device give counts 2 and 3, so false.
                    IEnumerable<Cfg_DeviceMiosFound> miosList = productList.OfType<Cfg_DeviceMiosFound>();
                    return miosList.Count() == productList.Count() && miosList.All(x => x.MiosProduct == miosList.First().MiosProduct);
                }
                else
                {
                    // if Ixneren, compare IxnerenProduct
                    return productList.All(x => x.IxnerenProduct == productList.First().IxnerenProduct);
                }
            }
            return true;
        }

        private bool AreProductsAlive(IEnumerable<Cfg_DeviceIxnerenFound> productList)
        {
            // An empty or null selection is never alive.
            if (productList == null || productList.Count() == 0)
            {
                return false;
            }
            // A null IsAlive counts as not alive.
            if (productList.Any(x => !x.IsAlive.GetValueOrDefault()))
            {
                return false;
            }
            return true;
        }

        public bool SelectedProductsAreOfTheSameType
        {
            get
            {
                return _selectedProductsAreOfTheSameType;
            }
            set
            {
                _selectedProductsAreOfTheSameType = value;
                this.DoPropertyChanged("SelectedProductsAreOfTheSameType");
            }
        }

        public bool SelectedProductsAreAlive
        {
            get
            {
                return _selectedProductsAreAlive;
            }
            set
            {
                _selectedProductsAreAlive = value;
                this.DoPropertyChanged("SelectedProductsAreAlive");
            }
        }

        public bool ShowComboBoxWatermark
        {
            get
            {
                return _showComboBoxWatermark;
            }
            set
            {
                _showComboBoxWatermark = value;
                this.DoPropertyChanged("ShowComboBoxWatermark");
            }
        }

        public bool IsUpgradeEnabled
        {
            get
            {
                return _isUpgradeEnabled;
            }
            set
            {
                _isUpgradeEnabled = value;
                DoPropertyChanged("IsUpgradeEnabled");
            }
        }

        public bool IncompatibleFlash
        {
            get
            {
                return _incompatibleFlash;
            }
            set
            {
                _incompatibleFlash = value;
                DoPropertyChanged("IncompatibleFlash");
            }
        }

        public SearchingLAN Searching { get; set; }

        /// <summary>
        /// Texts for the view come from TM_Text on each read and raise no change notification.
        /// </summary>
        public string Title
        {
            get { return TM_Text.UpgradeEthernetIxnerenDeviceForm; }
        }

        public string Ok
        {
            get { return TM_Text.Ok; }
        }

        public string Cancel
        {
            get { return TM_Text.Cancel; }
        }

        public string Search
        {
            get { return TM_Text.Search; }
        }

        public string Serial
        {
            get { return TM_Text.Serial; }
        }

        public string SnmpVer
        {
            get { return TM_Text.SnmpVer; }
        }

        public string Label_IsInProject
        {
            get { return TM_Text.Label_IsInProject; }
        }

        public string Label_Refresh
        {
            get { return TM_Text.Refresh; }
        }

        public string Label_Browse
        {
            get { return TM_Text.Browse; }
        }

        public string Label_Upgrade
        {
            get { return TM_Text.Upgrade; }
        }

        public string Label_SelectFile
        {
            get { return TM_Text.SelectFile; }
        }

        public string ComboBox_FirmwareWatermark
        {
            get
            {
                return _comboBox_FirmwareWatermark;
            }
            set
            {
                _comboBox_FirmwareWatermark = value;
                DoPropertyChanged("ComboBox_FirmwareWatermark");
            }
        }

        public ObservableCollection<Cfg_DeviceIxnerenFound> FoudedDevices
        {
            get { return _foudedDevices; }
        }

        public ObservableCollection<Form_UpgradeLanProcess> JoinedProccess
        {
            get { return _joinedProccess; }
        }
	
        public string UserFwFolderPath
        {
            get
            {
                return _userFwFolderPath;
            }
            set
            {
                _userFwFolderPath = value;
                DoPropertyChanged("UserFwFolderPath");
            }
        }

        /// <summary>
        /// Every assignment, null included, runs UpgradeCheck, so each reload of the firmware lists
        /// also recomputes IsUpgradeEnabled.
        /// </summary>
        public FwBase SelectedFirmware
        {
            get
            {
                return _selectedFirmware;
            }
            set
            {
                _selectedFirmware = value;
                DoPropertyChanged("SelectedFirmware");
                UpgradeCheck();
            }
        }

        /// <summary>
        /// Replacing the collection raises FirmwaresAvailable so the view rebinds to the new
        /// object.
        /// </summary>
        public ObservableCollection<FwBase> FirmwaresAvailable
        {
            get
            {
                return _firmwaresAvailable;
            }
            set
            {
                _firmwaresAvailable = value;
                DoPropertyChanged("FirmwaresAvailable");
            }
        }

        /// <summary>
        /// Raising SelectedProduct reaches Form_UpgradeLanVM_PropertyChanged, so setting it reloads
        /// the firmware lists synchronously.
        /// </summary>
        public Cfg_DeviceIxnerenFound SelectedProduct
        {
            get
            {
                return _selectedProduct;
            }
            set
            {
                _selectedProduct = value;
                this.DoPropertyChanged("SelectedProduct");
            }
        }

        public ObservableCollection<object> SelectedProducts
        {
            get
            {
                // Created on first read, so the getter never returns null.
                if (_selectedProducts == null)
                {
                    _selectedProducts = new ObservableCollection<object>();
                }
                return _selectedProducts;
            }
            set
            {
                // Order: unhook the old items, store, compute the flags, raise the change that
                // re-evaluates HaveFwForOffer, then hook the new items. Assigning null ends with a
                // fresh empty collection, giving both flags false.
                UnhookOfferFwForUpgradeChanged(_selectedProducts);
                _selectedProducts = value;
                SelectedProductsAreOfTheSameType = AreProductOfTheSameType(SelectedProducts.OfType<Cfg_DeviceIxnerenFound>());
                SelectedProductsAreAlive = AreProductsAlive(SelectedProducts.OfType<Cfg_DeviceIxnerenFound>());
                this.DoPropertyChanged("SelectedProducts");
                HookOfferFwForUpgradeChanged(_selectedProducts);
            }
        }

        public FwParserHandler FwParserHandler
        {
            get
            {
                return _fwParserHandler;
            }
            private set
            {
                _fwParserHandler = value;
            }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This object subscribes to its own event, so each raise here can also start firmware
        /// reloads.
        /// </summary>
        private void DoPropertyChanged(string pn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
        }
        #endregion

        #region IDataErrorInfo
        // Error messages for UserForm
        string IDataErrorInfo.this[string columnName]
        {
            // Only the folder path field is validated. An empty path shows no error, even if an
            // older error code remains; None gives null.
            get
            {
                if (columnName == "UserFwFolderPath")
                {
                    if (UserFwFolderPath.Length == 0)
                    {
                        return null;
                    }

                    if (FirmwarePathValidationError == IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.PathInvalid)
                    {
                        return TM_Text.FwPathValidation_PathInvalid;
                    }
                    if (FirmwarePathValidationError == IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.NoFirmwareFound)
                    {
                        return TM_Text.FwPathValidation_NoFwFound;
                    }
                    if (FirmwarePathValidationError == IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError.FirmwareFoundIncompatible)
                    {
                        return TM_Text.FwPathValidation_FwFoundIncompatible;
                    }
                }
                return null;
            }
        }
 
        /// <summary>
        /// No object-level error is ever reported.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }
        #endregion
    }
}
