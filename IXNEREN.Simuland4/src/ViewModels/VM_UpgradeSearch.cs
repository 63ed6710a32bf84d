/*
 * Drives a firmware upgrade screen: it collects devices found by an M_UpgradeSearch run, builds
 * the list of firmware that fits the selected device from the built-in firmware container and from
 * a user folder, and validates and launches upgrades. Changes to SelectedProduct, UserFwFolderPath
 * and the HaveFwForOffer dependency property all go through one PropertyChanged handler, which
 * rebuilds FirmwaresAvailable and the combobox watermark. SelectedFirmware then drives
 * UpgradeCheck, which gates IsUpgradeEnabled. Starting an upgrade authenticates the chosen file,
 * decrypts it on a worker task, checks its header against every selected device and opens one
 * Form_UpgradeLanProcess window per device. Search events are hooked in the constructor and
 * released by FormIsClosing.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using DeviceGenerator;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.FirmwareHandler;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Converters;
using IXNEREN.Simuland4.FirmwareCheck;
using IXNEREN.Simuland4.Forms;
using IXNEREN.Simuland4.Models;
using IXNEREN.Translates;
using Serilog;
using ShareIxneren.Interfaces;
using Syncfusion.Data.Extensions;
using Syncfusion.UI.Xaml.Grid;
using DeviceGenerator.DeviceGenerator.Enums;
using FirmwarePathValidationError = IXNEREN.Share.FirmwareHandler.Firmware.FirmwarePathValidationError;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;

namespace IXNEREN.Simuland4.ViewModels;

public class VM_UpgradeSearch : DependencyObject, INotifyPropertyChanged, IDataErrorInfo
{
    /// <summary>
    /// Tag names looked up in the firmware XML: DecryptData finds the encrypted block by
    /// EncryptedData, and OnFirmwareDecrypted requires exactly one Header and one ImageData and no
    /// remaining EncryptedData.
    /// </summary>
    private const string Header = "Header";
    private const string ImageData = "ImageData";
    private const string EncryptedData = "EncryptedData";

    /// <summary>
    /// Set to false while OpenUpgradeProcess runs and back to true on every exit path, so the view
    /// can block a second start.
    /// </summary>
    private bool _isOperationEnabled = true;
    private bool _showComboBoxWatermark;

    private string _comboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_CanSelect;
    private string _userFwFolderPath = string.Empty;
    private FwParserHandler? _fwParserHandler;

    private ObservableCollection<FwBase> _firmwaresAvailable = new();
    private FwBase? _selectedFirmware;

    private bool _selectedProductsAreOfTheSameType;
    private bool _selectedProductsAreAlive;
    private bool _isUpgradeEnabled;
    private bool _incompatibleFlash;

    /// <summary>
    /// Changed only on the UI dispatcher, by FoundDevices_AddFromQueue when devices are added and
    /// by RefreshSearch when it is cleared.
    /// </summary>
    private readonly ObservableCollection<Cfg_DeviceIxnerenFound> _foundDevices;
    /// <summary>
    /// Holds every upgrade window opened by OpenUpgradeProcess; each window gets a binding to this
    /// collection through its JoinedProccessProperty.
    /// </summary>
    private readonly ObservableCollection<Form_UpgradeLanProcess> _joinedProccess;

    private Cfg_DeviceIxnerenFound? _selectedProduct;
    private ObservableCollection<object>? _selectedProducts;

    public bool ShowComboBoxWatermark
    {
        get => _showComboBoxWatermark;
        set
        {
            _showComboBoxWatermark = value;
            DoPropertyChanged(nameof(ShowComboBoxWatermark));
        }
    }

    public bool IsOperationEnabled
    {
        get => _isOperationEnabled;
        set
        {
            _isOperationEnabled = value;
            DoPropertyChanged(nameof(IsOperationEnabled));
        }
    }

    public FwParserHandler? FwParserHandler
    {
        get => _fwParserHandler;
        private set => _fwParserHandler = value;
    }

    public string ComboBox_FirmwareWatermark
    {
        get => _comboBox_FirmwareWatermark;
        set
        {
            _comboBox_FirmwareWatermark = value;
            DoPropertyChanged(nameof(ComboBox_FirmwareWatermark));
        }
    }

    public string UserFwFolderPath
    {
        get => _userFwFolderPath;
        set
        {
            // Double quotes are stripped, so a path pasted with surrounding quotes is stored bare
            // and can pass Directory.Exists in UpdateFwFilesUserPath. Raising the change also
            // rebuilds the firmware list through the PropertyChanged handler.
            _userFwFolderPath = value.Replace("\"", "");
            DoPropertyChanged(nameof(UserFwFolderPath));
        }
    }

    public FwBase? SelectedFirmware
    {
        get => _selectedFirmware;
        set
        {
            _selectedFirmware = value;
            DoPropertyChanged(nameof(SelectedFirmware));
            // UpgradeCheck runs on every assignment, including the null set at the start of each
            // list rebuild, so IsUpgradeEnabled always follows the current selection.
            UpgradeCheck();
        }
    }

    public ObservableCollection<FwBase>? FirmwaresAvailable
    {
        get => _firmwaresAvailable;
        set
        {
            _firmwaresAvailable = value;
            DoPropertyChanged(nameof(FirmwaresAvailable));
        }
    }

    /// <summary>
    /// Written only by UpdateFwFilesUserPath and read by the IDataErrorInfo indexer to pick the
    /// message for the UserFwFolderPath field.
    /// </summary>
    public FirmwarePathValidationError FirmwarePathValidationError { get; private set; }

    public bool SelectedProductsAreOfTheSameType
    {
        get => _selectedProductsAreOfTheSameType;
        set
        {
            _selectedProductsAreOfTheSameType = value;
            DoPropertyChanged(nameof(SelectedProductsAreOfTheSameType));
        }
    }

    public bool SelectedProductsAreAlive
    {
        get => _selectedProductsAreAlive;
        set
        {
            _selectedProductsAreAlive = value;
            DoPropertyChanged(nameof(SelectedProductsAreAlive));
        }
    }

    public bool IsUpgradeEnabled
    {
        get => _isUpgradeEnabled;
        set
        {
            _isUpgradeEnabled = value;
            DoPropertyChanged(nameof(IsUpgradeEnabled));
        }
    }

    public bool IncompatibleFlash
    {
        get => _incompatibleFlash;
        set
        {
            _incompatibleFlash = value;
            DoPropertyChanged(nameof(IncompatibleFlash));
        }
    }

    /// <summary>
    /// A dependency property so it can be the target of a binding to SelectedProducts through
    /// FwOfferConverter; its change callback feeds the same handler as the ordinary properties.
    /// </summary>
    public static readonly DependencyProperty HaveFwForOfferProperty = DependencyProperty.Register(
        nameof(HaveFwForOffer),
        typeof(bool),
        typeof(VM_UpgradeSearch),
        new FrameworkPropertyMetadata(false, OnHaveFwForOfferPropertyChanged));

    public bool HaveFwForOffer
    {
        get => (bool)GetValue(HaveFwForOfferProperty);
        set => SetValue(HaveFwForOfferProperty, value);
    }

    public ObservableCollection<Cfg_DeviceIxnerenFound> FoundDevices => _foundDevices;

    public ObservableCollection<Form_UpgradeLanProcess> JoinedProccess => _joinedProccess;

    public Cfg_DeviceIxnerenFound? SelectedProduct
    {
        get => _selectedProduct;
        set
        {
            // Null is ignored, so a cleared grid selection keeps the last product and its firmware
            // list; an equal value raises nothing and avoids a needless rebuild.
            if (value == null)
                return;

            if (value.Equals(_selectedProduct))
                return;

            _selectedProduct = value;
            DoPropertyChanged(nameof(SelectedProduct));
        }
    }

    public ObservableCollection<object>? SelectedProducts
    {
        get
        {
            // Created lazily so readers such as UpdateComboboxWatermark can use Count before the
            // view assigns a collection.
            _selectedProducts ??= new ObservableCollection<object>();
            return _selectedProducts;
        }
        set
        {
            // Item handlers move from the old collection to the new one; without the unhook,
            // products from an earlier selection would keep refreshing HaveFwForOffer. Raising
            // SelectedProducts also re-evaluates the HaveFwForOffer binding.
            UnhookOfferFirmwareForUpgradeChanged(_selectedProducts);
            _selectedProducts = value;
            SelectedProductsAreOfTheSameType = AreProductOfTheSameType(SelectedProducts?.OfType<Cfg_DeviceIxnerenFound?>());
            SelectedProductsAreAlive = AreProductsAlive(SelectedProducts?.OfType<Cfg_DeviceIxnerenFound?>());
            DoPropertyChanged(nameof(SelectedProducts));
            HookOfferFirmwareForUpgradeChanged(_selectedProducts);
        }
    }

    /// <summary>
    ///     Whether there is a search for possible upgrade running right now. Setting it also changes the state for Upgrade Search button.
    /// </summary>
    private bool _isUpgradeSearchInProgress;
    public bool IsUpgradeSearchInProgress
    {
        get => _isUpgradeSearchInProgress;
        private set
        {
            _isUpgradeSearchInProgress = value;
            DoPropertyChanged(nameof(IsUpgradeSearchInProgress));
        }
    }

    /// <summary>
    ///     Whether the Refresh Upgrade Search button is enabled.
    /// </summary>
    private bool _isUpgradeRefreshButtonEnabled;
    public bool IsUpgradeRefreshButtonEnabled
    {
        get => _isUpgradeRefreshButtonEnabled;
        private set
        {
            _isUpgradeRefreshButtonEnabled = value;
            DoPropertyChanged(nameof(IsUpgradeRefreshButtonEnabled));
        }
    }

    /// <summary>
    ///     The generic TSL with Upgrade Search implementation.
    /// </summary>
    public M_UpgradeSearch UpgradeSearch { get; set; }

    private readonly Form_NewUpgradeLan _view;

    public event PropertyChangedEventHandler? PropertyChanged;

    string IDataErrorInfo.Error => null;
    /// <summary>
    /// Called by WPF validation; besides returning the message it writes ErrorValidationText as a
    /// side effect. Only UserFwFolderPath is checked, and any other column clears the text.
    /// </summary>
    string IDataErrorInfo.this[string columnName]
    {
        get
        {
            if (columnName == "UserFwFolderPath")
            {
                // An empty path is never an error; the shown text is kept only while
                // IncompatibleFlash is set, so a message written by UpgradeCheck is not erased.
                if (UserFwFolderPath.Length == 0)
                {
                    if (!IncompatibleFlash)
                    {
                        ErrorValidationText = null;
                    }
                    return null;
                }

                if (FirmwarePathValidationError == FirmwarePathValidationError.PathInvalid)
                {
                    ErrorValidationText = TM_Text.FwPathValidation_PathInvalid;
                    return TM_Text.FwPathValidation_PathInvalid;
                }

                if (FirmwarePathValidationError == FirmwarePathValidationError.NoFirmwareFound)
                {
                    ErrorValidationText = TM_Text.FwPathValidation_NoFwFound;
                    return TM_Text.FwPathValidation_NoFwFound;
                }

                if (FirmwarePathValidationError == FirmwarePathValidationError.FirmwareFoundIncompatible)
                {
                    ErrorValidationText = TM_Text.FwPathValidation_FwFoundIncompatible;
                    return TM_Text.FwPathValidation_FwFoundIncompatible;
                }
                if (FirmwarePathValidationError == FirmwarePathValidationError.FirmwareWasFiltered)
                {
                    ErrorValidationText = TM_Text.FwPathValidation_FwWasFiltered;
                    return TM_Text.FwPathValidation_FwWasFiltered;
                }
            }

            ErrorValidationText = null;
            return null;
        }
    }

    private string? _errorValidationText;
    /// <summary>
    /// Written both by the validation indexer and by UpgradeCheck, so whichever ran last decides
    /// the text shown.
    /// </summary>
    public string? ErrorValidationText
    {
        get => _errorValidationText;
        set
        {
            _errorValidationText = value;
            DoPropertyChanged(nameof(ErrorValidationText));
        }
    }

    /// <summary>
    /// UpgradeSearch must exist before HookEventHandlers subscribes to it. The own PropertyChanged
    /// handler is attached before the binding is set, so a first converter result that differs from
    /// the default false already reaches the firmware refresh.
    /// </summary>
    public VM_UpgradeSearch(Form_NewUpgradeLan view)
    {
        IsUpgradeEnabled = false;
        _foundDevices = new ObservableCollection<Cfg_DeviceIxnerenFound>();
        _joinedProccess = new ObservableCollection<Form_UpgradeLanProcess>();
        UpgradeSearch = new M_UpgradeSearch();
        
        HookEventHandlers();

        PropertyChanged += VM_UpgradeSearch_PropertyChanged;

        SetBinding_HaveFwForOffer_SelectedProduct();
        
        _view = view;
        FwParserHandler = new FwParserHandler();
    }

    /// <summary>
    /// Null or empty gives false and a single product gives true. With several products, any
    /// Cfg_DeviceMiosFound requires every item to be a Cfg_DeviceMiosFound of one MiosProduct;
    /// otherwise all must share IxnerenProduct. Example: two Mios devices of one product plus one
    /// other device give 2 Mios against 3 items, so false.
    /// </summary>
    private bool AreProductOfTheSameType(IEnumerable<Cfg_DeviceIxnerenFound?>? productList)
    {
        if (productList == null || !productList.Any())
        {
            return false;
        }

		if (productList.Count() > 1)
		{
			if (productList.Any(x => x is Cfg_DeviceMiosFound))
			{
				IEnumerable<Cfg_DeviceMiosFound> miosList = productList.OfType<Cfg_DeviceMiosFound>();
				return miosList.Count() == productList.Count() && miosList.All(x => x.MiosProduct == miosList.First().MiosProduct);
			}
			else
			{
				return productList.All(x => x.IxnerenProduct == productList.First().IxnerenProduct);
			}
		}
        return true;
    }

    /// <summary>
    /// Null or empty gives false; otherwise every product must have IsAlive equal to true, and one
    /// product with any other value makes the whole selection not alive.
    /// </summary>
    private bool AreProductsAlive(IEnumerable<Cfg_DeviceIxnerenFound?>? productList)
    {
        if (productList == null || !productList.Any())
        {
            return false;
        }

        if (productList.Any(x => x.IsAlive != true))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The HaveFwForOffer binding's source is the SelectedProducts property itself, so a change
    /// inside an item does not re-run FwOfferConverter; UpdateTarget forces it, through this
    /// object's Dispatcher, since bindings on a DependencyObject belong to its thread.
    /// </summary>
    private void OnOfferFwForUpgradeChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Cfg_DeviceIxnerenFound.OfferFwForUpgrade))
        {
            Dispatcher.Invoke(() => { BindingOperations.GetBindingExpression(this, HaveFwForOfferProperty).UpdateTarget(); });
        }
    }

    private void SetBinding_HaveFwForOffer_SelectedProduct()
    {
        var binding = new Binding
        {
            Source = this,
            Path = new PropertyPath(nameof(SelectedProducts)),
            Converter = new FwOfferConverter()
        };
        BindingOperations.SetBinding(this, HaveFwForOfferProperty, binding);
    }

    /// <summary>
    /// Static change callback of the dependency property; it routes the change into
    /// VM_UpgradeSearch_PropertyChanged so HaveFwForOffer is handled like the plain properties.
    /// </summary>
    private static void OnHaveFwForOfferPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        (sender as VM_UpgradeSearch)?.VM_UpgradeSearch_PropertyChanged(sender, new PropertyChangedEventArgs(nameof(HaveFwForOffer)));
    }

    /// <summary>
    /// Teardown for the form: removes this object's own handler and the search event handlers, sets
    /// FormIsClosing on the model, disposes the view's data grid and then forces full garbage
    /// collections.
    /// </summary>
    public void FormIsClosing()
    {
        PropertyChanged -= VM_UpgradeSearch_PropertyChanged;

        UnhookEvenHandlers();

        UpgradeSearch.FormIsClosing = true;

        _view.X_DataGrid.Dispose();

        GC.Collect(0, GCCollectionMode.Forced);
        GC.WaitForPendingFinalizers();
        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
    }

    /// <summary>
    /// Handler for FoundQueueuAdded: drains every queued device, skips nulls, and adds each to
    /// FoundDevices through a synchronous dispatcher call so the collection is only changed on the
    /// UI thread.
    /// </summary>
    private void FoundDevices_AddFromQueue()
    {
        while (UpgradeSearch.DeviceFoundQueue.TryDequeue(out Cfg_DeviceIxnerenFound? device))
        {
            if (device != null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _foundDevices.Add(device);
                });
            }
        }
    }

    /// <summary>
    /// Order matters: UpdateFwFilesDB replaces FirmwaresAvailable with the built-in list,
    /// UpdateFwFilesUserPath then appends firmware from the user folder, and the watermark is
    /// computed last from the final list. A new SelectedFirmware only needs the watermark.
    /// </summary>
    private void VM_UpgradeSearch_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(SelectedProduct):
            case nameof(UserFwFolderPath):
            case nameof(HaveFwForOffer):
                UpdateFwFilesDB();
                UpdateFwFilesUserPath();
                UpdateComboboxWatermark();
                break;
            case nameof(SelectedFirmware):
                UpdateComboboxWatermark();
                break;
        }
    }

    /// <summary>
    /// Three states: nothing chosen while firmware is listed prompts a selection; nothing chosen
    /// and nothing listed shows the no-device or no-firmware text depending on the selection; a
    /// chosen firmware hides the watermark.
    /// </summary>
    private void UpdateComboboxWatermark()
    {
        if (SelectedFirmware == null && FirmwaresAvailable.Count > 0)
        {
            ShowComboBoxWatermark = true;
            ComboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_CanSelect;
        }
        else if (SelectedFirmware == null && FirmwaresAvailable.Count == 0)
        {
            if (SelectedProduct == null || SelectedProducts.Count == 0)
            {
                ShowComboBoxWatermark = true;
                ComboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_NoDeviceSelected;
            }
            else
            {
                ShowComboBoxWatermark = true;
                ComboBox_FirmwareWatermark = TM_Text.FwSelectorWatermark_NoSelect;
            }
        }
        else
        {
            ShowComboBoxWatermark = false;
        }
    }

    /// <summary>
    /// No selected product leaves the list untouched. Otherwise the list is cleared and the
    /// selection reset, and it is filled from FwContainer only when HaveFwForOffer is true; each
    /// entry is tagged FwParsedFrom.DB so UpgradeCheck applies the built-in file rule.
    /// </summary>
    private void UpdateFwFilesDB()
    {
        if (SelectedProduct == null)
            return;

        FirmwaresAvailable.Clear();
        SelectedFirmware = null;

        if (HaveFwForOffer)
        {
			// The Mios type is tested first because a Cfg_DeviceMiosFound is also a
			// Cfg_DeviceIxnerenFound and would match the second branch. An Unknown product returns
			// with an empty list.
			if (SelectedProduct is Cfg_DeviceMiosFound miosDevice)
			{
				if (miosDevice.MiosProduct == ProductMios.Unknown)
					return;
                // A null result from GetFirmwaresForProduct keeps the already cleared collection,
                // so the list ends empty rather than null; the first entry, if any, is selected at
                // once.
                FirmwaresAvailable = FwContainer.Instance.GetFirmwaresForProduct(miosDevice.MiosProduct)
                    ?.Select(fw =>
                    {
                        fw.FwParsedFrom = FwParsedFrom.DB;
                        return fw;
                    })
                    .ToObservableCollection() ?? FirmwaresAvailable;
                SelectedFirmware = FirmwaresAvailable?.FirstOrDefault();
			}
			else if (SelectedProduct is Cfg_DeviceIxnerenFound ixnerenDevice)
			{
                if (ixnerenDevice.IxnerenProduct == ProductIxneren.Unknown)
                    return;
                FirmwaresAvailable = FwContainer.Instance.GetFirmwaresForProduct(ixnerenDevice.IxnerenProduct)
                    ?.Select(fw =>
                    {
                        fw.FwParsedFrom = FwParsedFrom.DB;
                        return fw;
                    })
                    .ToObservableCollection() ?? FirmwaresAvailable;

                // Unless the suppressFirmwareFilter argument is set, entries that
                // CanUpgradeDeviceTo rejects are removed; looping over a ToArray copy allows
                // removing from the collection inside the loop.
                if (!ApplicationArgs.Instance.IsArgSet("suppressFirmwareFilter"))
				{
                    foreach (var fw in FirmwaresAvailable.ToArray())
                    {
                        if (!CanUpgradeDeviceTo(SelectedProduct, fw))
                        {
                            FirmwaresAvailable.Remove(fw);
						}
					}
				}

				SelectedFirmware = FirmwaresAvailable?.FirstOrDefault();
			}
		}
    }

    /// <summary>
    /// Only IXNEREN_4 devices receiving Application firmware are restricted; everything else
    /// returns true. As a side effect the device's UpgradeProtocol is set here, and
    /// OpenUpgradeProcess later reads it for its downgrade warning.
    /// </summary>
    private bool CanUpgradeDeviceTo(IXNEREN.Projects.Cfg_DeviceIxnerenFound device, FwBase newFirmware)
    {
        var project = device.BasedProject;

        if (device.BasedProject == E_Projects.IXNEREN_4 && newFirmware.FwType == FwType.Application)
        {
            FwVersion currentVersion;

            // Reported versions of 150 and above are offset by 100, so 172 is treated as 72 while
            // 68 stays 68.
            if (device.IxnerenVersion >= 150)
            {
                currentVersion = new FwVersion(device.IxnerenVersion - 100);
            }
            else
            {
                currentVersion = new FwVersion(device.IxnerenVersion);
            }

            // A current major up to 68 marks the device Unencrypted, 69 and above Encrypted.
            if (FwVersionPositionalComparer.Default.CompareMajorVersion(currentVersion, new FwVersion("68"), project) <= 0) { device.UpgradeProtocol = E_UpgradeProtocolTypes.Unencrypted; }
            else if (FwVersionPositionalComparer.Default.CompareMajorVersion(currentVersion, new FwVersion("69"), project) >= 0) { device.UpgradeProtocol = E_UpgradeProtocolTypes.Encrypted; }

			// An Unencrypted device may only take firmware up to 69.0 and an Encrypted one only
			// from 70.0. Example: current 68 allows new 69.0 but rejects 70.0; current 72
			// (reported 172) rejects 69.0.
			if ((FwVersionPositionalComparer.Default.CompareMajorVersion(currentVersion, new FwVersion("68"), project) <= 0
				&& FwVersionPositionalComparer.Default.CompareMajorVersion(newFirmware.Version, new FwVersion("69.0"), project) <= 0) ||
				(FwVersionPositionalComparer.Default.CompareMajorVersion(currentVersion, new FwVersion("69"), project) >= 0
                && FwVersionPositionalComparer.Default.CompareMajorVersion(newFirmware.Version, new FwVersion("70.0"), project) >= 0))
            {
                return true;
            }

            return false;

        }
        return true;
    }

    /// <summary>
    /// An empty path leaves the list and FirmwarePathValidationError as they are. Otherwise every
    /// top-level file is parsed and counted as matched, non-matching or unreadable, and matched
    /// firmware is appended to the list UpdateFwFilesDB built.
    /// </summary>
    private void UpdateFwFilesUserPath()
    {
        if (string.IsNullOrEmpty(UserFwFolderPath)) return;

        if (Directory.Exists(UserFwFolderPath))
        {
            var filesToCheck = new List<FileInfo>();
            var fwWasFiltered = false;

            foreach (var t in Directory.GetFiles(UserFwFolderPath, "*", SearchOption.TopDirectoryOnly))
            {
                filesToCheck.Add(new FileInfo(t));
            }

            if (filesToCheck.Count > 0)
            {
                List<FwBase>? fw_promise = null;

                int fwMiosDontMatchProductCount = 0;
                int invalidFileCount = 0;
                int fwMatchedCount = 0;

                foreach (var file in filesToCheck)
                {
                    // A null parse result, or no selected product, counts the file as invalid.
                    var fw = _fwParserHandler?.ParseFile(file, ignoreInvalidParse: false);

                    if (fw != null && SelectedProduct != null)
                    {
                        // The exact runtime type of SelectedProduct is compared, so Ixneren
                        // firmware matches only a plain Cfg_DeviceIxnerenFound and Mios firmware
                        // only a Cfg_DeviceMiosFound; any other pairing counts as non-matching.
                        if ((fw as FwIxneren) is { } ixnerenFw && SelectedProduct.GetType() == typeof(Cfg_DeviceIxnerenFound))
                        {
                            if (ixnerenFw.IxnerenProducts.Any(x => x == SelectedProduct?.IxnerenProduct))
                            {
                                if (fw_promise != null)
                                    fw_promise.Add(fw);
                                else
                                    fw_promise = new List<FwBase> { fw };
                                fwMatchedCount++;
                            }
                            else
                            {
                                fwMiosDontMatchProductCount++;
                            }
                        }
                        else if ((fw as FwMios) is { } miosFw && SelectedProduct.GetType() == typeof(Cfg_DeviceMiosFound))
                        {
                            if (miosFw.MiosProducts.Any(x => x == (SelectedProduct as Cfg_DeviceMiosFound)?.MiosProduct))
                            {
                                if (fw_promise != null)
                                    fw_promise.Add(fw);
                                else
                                    fw_promise = new List<FwBase> { fw };
                                fwMatchedCount++;
                            }
                            else
                            {
                                fwMiosDontMatchProductCount++;
                            }
                        }
                        else
                        {
                            fwMiosDontMatchProductCount++;
                        }
                    }
                    else
                    {
                        invalidFileCount++;
                    }
                }

                if (fwMatchedCount > 0)
                {
                    if (fw_promise != null)
                    {
                        // Sorted by version so path firmware follows the built-in entries in
                        // version order. Each entry is added and removed again if
                        // CanUpgradeDeviceTo rejects it, which marks the folder as filtered.
                        FwContainerGenerationHelper.SortFwsListByVersion(fw_promise);
                        fw_promise.ForEach(fw =>
                        {
                            fw.FwParsedFrom = FwParsedFrom.Path;
                            FirmwaresAvailable?.Add(fw);
                            if (!ApplicationArgs.Instance.IsArgSet("suppressFirmwareFilter"))
                            {
                                if (!CanUpgradeDeviceTo(SelectedProduct, fw))
                                {
                                    FirmwaresAvailable?.Remove(fw);
                                    fwWasFiltered = true;
                                }
                            }
                        });

                        // A folder with exactly one matching file selects the last list entry,
                        // which is that file; if it was filtered out, the reset below clears the
                        // selection again. With several files the user must choose.
                        if (fw_promise.Count == 1 && FirmwaresAvailable?.Count > 0)
                        {
							SelectedFirmware = FirmwaresAvailable[FirmwaresAvailable.Count - 1]; //Seleciona a Ãºltima firmware adicionada
						}
                        else
                        {
                            SelectedFirmware = null;
						}

                        FirmwarePathValidationError = FirmwarePathValidationError.None;
                    }
                }

                // Error states are checked in order and later ones win: non-matching files with no
                // match give FirmwareFoundIncompatible, only unreadable files give
                // NoFirmwareFound, and a filtered entry overrides both. Example: one unreadable
                // file and two files for another product give FirmwareFoundIncompatible.
                if (fwMiosDontMatchProductCount > 0 && fwMatchedCount == 0)
                {
                    SelectedFirmware = null;
                    FirmwarePathValidationError = FirmwarePathValidationError.FirmwareFoundIncompatible;
                }

                if (invalidFileCount > 0 && fwMatchedCount == 0 && fwMiosDontMatchProductCount == 0)
                {
                    SelectedFirmware = null;
                    FirmwarePathValidationError = FirmwarePathValidationError.NoFirmwareFound;
                }

                if (fwWasFiltered)
                {
                    SelectedFirmware = null;
                    FirmwarePathValidationError = FirmwarePathValidationError.FirmwareWasFiltered;
                }
            }
            else
            {
                // An existing but empty folder reports NoFirmwareFound.
                SelectedFirmware = null;
                FirmwarePathValidationError = FirmwarePathValidationError.NoFirmwareFound;
            }
        }
        else
        {
            // A path that is not an existing directory reports PathInvalid.
            SelectedFirmware = null;
            FirmwarePathValidationError = FirmwarePathValidationError.PathInvalid;
        }
    }

    private void DoPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    ///     Start searching for devices that can be upgraded.
    /// </summary>
    /// <param name="timeoutSeconds">Interval for each device search.</param>
    public void StartSearchAsync(int timeoutSeconds)
    {
        // Progress arrives through the queue, start and completion events hooked in the
        // constructor.
        UpgradeSearch.StartUpgradeSearchAsync(timeoutSeconds);
    }

    /// <summary>
    ///     Rerun the search by refreshing the devices found. Disable and re-enable Upgrade form events to avoid conflits.
    /// </summary>
    public void RefreshSearch()
    {
        // Handlers stay detached while FoundDevices is cleared on the UI thread and the model
        // refreshes, so no queued device lands in the list being cleared; they are attached again
        // afterwards.
        UnhookEvenHandlers();

        Application.Current.Dispatcher.Invoke(() =>
        {
            FoundDevices.Clear();
        });

        UpgradeSearch.Refresh();
        HookEventHandlers();
    }

    /// <summary>
    ///     Generate a form for every device that is selected to upgrade firmware and join them on the view.
    /// </summary>
    public void OpenUpgradeProcess()
    {
        // The running search is aborted and operations disabled first; every failure path below
        // closes the process screen and sets IsOperationEnabled back to true.
        UpgradeSearch.Abort();

        IsOperationEnabled = false;

        var foundErrorInFirmware = false;

        // All windows share this one binding to JoinedProccess, and the counter i is shared by
        // their Loaded handlers to number them in load order for tiling.
        var bindJoinedProcesses = new Binding
        {
            Source = this,
            Path = new PropertyPath(nameof(JoinedProccess))
        };

        var i = 0;

        // The process screen stays up through authentication and decryption and is closed by
        // CustomWindowCloseProcessDispatcher in each outcome.
        Form_ProcessScreen.ShowDialog();

        if (!File.Exists(SelectedFirmware.File.FullName))
        {
            Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
            WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.FirmwareFileNotFound, TM_Text.Firmware, MessageBoxButton.OK, MessageBoxImage.Error);
            IsOperationEnabled = true;
            return;
        }

        try
        {
            // Valid goes straight to decryption, NoGuarantee asks the user and decrypts unless No
            // is answered, and Invalid or any other status shows an error and re-enables
            // operations.
            FirmwareFileValidator.ValidateAsync(SelectedFirmware.File.FullName, (authStatus, firmwareFile) =>
            {
                switch (authStatus)
                {
                    case AuthenticationStatus.NoGuarantee:
                        {
                            Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
                            var response = WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.FirmwareAuthenticityNotGuaranteedQuestion, TM_Text.Firmware, MessageBoxButton.YesNo, MessageBoxImage.Error);
                            if (response != MessageBoxResult.No)
                            {
                                DecryptDataAsync(firmwareFile, OnFirmwareDecrypted);
                                break;
                            }
                            
                            IsOperationEnabled = true;
                            break;
                        }
                    case AuthenticationStatus.Invalid:
                    default:
                        {
                            Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
                            WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.FirmwareFileInvalid, TM_Text.Firmware, MessageBoxButton.OK, MessageBoxImage.Error);
                            IsOperationEnabled = true;
                            break;
                        }
                    case AuthenticationStatus.Valid:
                        {
                            DecryptDataAsync(firmwareFile, OnFirmwareDecrypted);
                            break;
                        }
                }
            });
        }
        catch
        {
            // Exceptions thrown while starting validation report that the file could not be
            // loaded.
            Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
            WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.FirmwareFileNotLoaded, TM_Text.Firmware, MessageBoxButton.OK, MessageBoxImage.Error);
            IsOperationEnabled = true;
        }

        // Invoked on the UI dispatcher by DecryptDataAsync, with null when decryption failed in
        // any way.
        void OnFirmwareDecrypted(XmlDocument? decryptedFirmware)
        {
            if (decryptedFirmware == null)
            {
                Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
                WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.FwDecryptionFailiureText, TM_Text.Firmware, MessageBoxButton.OK, MessageBoxImage.Error);
                IsOperationEnabled = true;
            }
            else
            {
                var headerList = decryptedFirmware?.GetElementsByTagName(Header);
                var imageDataList = decryptedFirmware?.GetElementsByTagName(ImageData).Count;
                // The decrypted document must hold no remaining EncryptedData and exactly one
                // ImageData and one Header element; anything else is reported as a failed
                // decryption.
                if (decryptedFirmware?.GetElementsByTagName(EncryptedData).Count > 0 || imageDataList is <= 0 or > 1 || headerList.Count <= 0 || headerList.Count > 1)
                {
                    Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
                    WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.FwDecryptionFailiureText, TM_Text.Firmware, MessageBoxButton.OK, MessageBoxImage.Error);
                    IsOperationEnabled = true;
                }
                else
                {
                    // The header is checked per selected product; the first mismatch sets
                    // foundErrorInFirmware and breaks the loop, while windows already started for
                    // earlier products keep running.
                    var xmlHeader = headerList[0].DeserializeNode<FwHeader>();
                    Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
                    var foundProducts = SelectedProducts.OfType<Cfg_DeviceIxnerenFound>().ToArray();

                    foreach (var foundProduct in foundProducts)
                    {
                        Form_UpgradeLanProcess? customWindow = null;

                        // Mios is tested first since it is also a Cfg_DeviceIxnerenFound. A Mios
                        // device needs the header's full version to contain the selected version
                        // text and the first listed device name to contain its product name.
                        if (foundProduct is Cfg_DeviceMiosFound miosFoundProduct)
                        {
                            if (!xmlHeader.FwData.FullVersion.Contains(SelectedFirmware.Version.ToString()) ||
                                !xmlHeader.FwDevices.First().ProductName.Contains(miosFoundProduct.MiosProduct.GetStringName()))
                            {
                                foundErrorInFirmware = true;
                                break;
                            }

                            customWindow = new Form_UpgradeLanProcess(foundProduct, SelectedFirmware, decryptedFirmware, Dispatcher);
                        }
                        else if (foundProduct is { } ixnerenFoundProduct)
                        {
                            // For application firmware the header's AppType must equal the type
                            // mapped from the product; for other firmware expectedApplicationType
                            // stays None and that check is skipped. The version text and at least
                            // one FwDevices product name must also match.
                            var expectedProductName = ixnerenFoundProduct.IxnerenProduct.GetUpgradeNameFromValue<ProductIxneren>();
                            var expectedApplicationType = AppType.None;

                            if (SelectedFirmware is FwIxnerenApp)
                            {
                                expectedApplicationType = ixnerenFoundProduct.IxnerenProduct.GetApplicationEnumFromValue<ProductIxneren>();
                            }

                            if (expectedApplicationType != AppType.None && xmlHeader.FwData.AppType != expectedApplicationType)
                            {
                                foundErrorInFirmware = true;
                                break;
                            }
                            if (!xmlHeader.FwData.FullVersion.Contains(SelectedFirmware.Version.ToString()))
                            {
                                foundErrorInFirmware = true;
                                break;
                            }

                            var foundProductFirmware = false;

                            foreach (var fwDevice in xmlHeader.FwDevices)
                            {
                                if (fwDevice.ProductName.Contains(expectedProductName))
                                {
                                    foundProductFirmware = true;
                                    break;
                                }
                            }

                            if (!foundProductFirmware)
                            {
                                foundErrorInFirmware = true;
                                break;
                            }

                            customWindow = new Form_UpgradeLanProcess(foundProduct, SelectedFirmware, decryptedFirmware, Dispatcher);
                        }

                        // An IXNEREN_4 device whose UpgradeProtocol was set to Unencrypted by
                        // CanUpgradeDeviceTo, with a target of major 69, gets a warning dialog; if
                        // it returns false the method returns and no further products are
                        // processed.
                        var project = foundProduct.Product.GetValueFromStringName<ProductIxneren>().GetProjectFromProduct();

                        if (project == E_Projects.IXNEREN_4 && foundProduct.UpgradeProtocol == E_UpgradeProtocolTypes.Unencrypted &&
                            FwVersionPositionalComparer.Default.CompareMajorVersion(SelectedFirmware.Version, new FwVersion("69.0"), project) == 0)
                        {
                            var msgbox = new Form_CustomMessageBox(_view, TM_Text.Label_ActionWarning.ToUpper(), TM_Text.WarningImpossibleDowngrade, "pack://application:,,,/Images/ico/128/warning_ico.png",
                                TM_Text.ButtonLabel_ShowChangelog, App_Global.ShowChangelog);

                            if (msgbox.ShowDialog() == false)
                            {
                                IsOperationEnabled = true;
                                return;
                            }
                        }

                        customWindow.Owner = _view;
                        BindingOperations.SetBinding(customWindow, Form_UpgradeLanProcess.JoinedProccessProperty, bindJoinedProcesses);

                        JoinedProccess.Add(customWindow);

                        // A single product starts with RunWorkerAsync(true); with several, each
                        // window is tiled once loaded and started with false.
                        if (SelectedProducts.Count == 1)
                        {
                            customWindow.RunWorkerAsync(true);
                        }
                        else
                        {
                            customWindow.Loaded += (sender_in, e_in) =>
                            {
                                if (sender_in is not Window w)
                                    return;

                                // Example: windows 400 wide on a 1920 wide screen give 4 columns
                                // for six products, so the sixth window loaded (index 5) goes to
                                // column 1, row 1.
                                GetWindowPosition(w, i++, GetColumnsCount(SelectedProducts.Count, w.ActualWidth));
                            };
                            customWindow.RunWorkerAsync(false);
                        }

                        IsOperationEnabled = true;
                    }

                    // A header mismatch for any product shows a support message and then throws
                    // FwUpgradeCriticalErrException carrying the selected firmware, product and
                    // folder path.
                    if (foundErrorInFirmware)
                    {
                        WPFMessageBox.Show(TM_Text.UpgradeProcessCriticalFailContactSupport, "SIMULand 4", MessageBoxButton.OK, MessageBoxImage.Error);

                        throw new FwUpgradeCriticalErrException(SelectedFirmware, SelectedProduct, UserFwFolderPath);
                    }
                }
            }
        }
    }

    #region embedded methods

    private static byte[] GetKey()
    {
        var keyBase64 = string.Empty;

        using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream("IXNEREN.Simuland4.Embed.key"))
        {
            using (var reader = new StreamReader(s))
            {
                keyBase64 = reader.ReadToEnd();
            }
        }

        return DeobfuscateXORKey(keyBase64, "<KEY_OBFUSCATION_PHRASE_PLACEHOLDER>");
    }

    /// <summary>
    /// Decodes the Base64 text and XORs each byte with the UTF-8 bytes of xorWith, repeated
    /// cyclically; the result has the decoded length. Example: with a 4-byte phrase, key byte 5
    /// uses phrase byte 5 % 4 = 1.
    /// </summary>
    private static byte[] DeobfuscateXORKey(string keyBase64, string xorWith)
    {
        var key = Convert.FromBase64String(keyBase64);
        var xorWithBuffer = Encoding.UTF8.GetBytes(xorWith);

        var xorKeyBuffer = new byte[key.Length];

        for (var i = 0; i < key.Length; i++)
        {
            xorKeyBuffer[i] = (byte)(key[i] ^ xorWithBuffer[i % xorWithBuffer.Length]);
        }

        return xorKeyBuffer;
    }

    /// <summary>
    /// Returns the document unchanged when it has no EncryptedData element, null when the first one
    /// is not an element or decryption fails, and otherwise the same document with that element
    /// replaced in place by the decrypted content.
    /// </summary>
    private static XmlDocument? DecryptData(XmlDocument xmlDocument)
    {
        AesCryptoServiceProvider? aes = null;
        try
        {
            var encryptedData = xmlDocument.GetElementsByTagName(EncryptedData);
            if (encryptedData.Count == 0)
            {
                return xmlDocument;
            }

            if (encryptedData[0] is not XmlElement encryptedDataElement)
            {
                return null;
            }

            var data = new EncryptedData();
            data.LoadXml(encryptedDataElement);

            EncryptedXml? exml = null;

            // AES in CBC mode with PKCS7 padding and 128-bit blocks, keyed by GetKey.
            aes = new AesCryptoServiceProvider
            {
                Key = GetKey(),
                Mode = System.Security.Cryptography.CipherMode.CBC,
                Padding = System.Security.Cryptography.PaddingMode.PKCS7,
                FeedbackSize = 8,
                BlockSize = 128
            };

            byte[]? eReturn = null;
            Exception? eError = null;
            try
            {
                exml = new EncryptedXml(xmlDocument);
                eReturn = exml.DecryptData(data, aes);
            }
            catch (Exception eCatch)
            {
                eError = eCatch;
            }

            if (eError != null || eReturn == null)
            {
                return null;
            }

            // ReplaceData swaps the EncryptedData element for the decrypted XML; the plaintext
            // buffer is zeroed right after.
            exml.ReplaceData(encryptedDataElement, eReturn);

            Array.Clear(eReturn, 0, eReturn.Length);

            return xmlDocument;
        }
        catch
        {
            return null;
        }
        finally
        {
            // Key material is cleared and the provider disposed on every path, followed by a
            // forced collection.
            if (aes != null)
            {
                aes.Clear();
                aes.Dispose();
            }
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
        }
    }

    /// <summary>
    /// Decrypts on a task-pool thread and posts the callback to the application dispatcher with
    /// BeginInvoke, so it runs on the UI thread; any exception yields a null result. With no
    /// current Application the callback is never called.
    /// </summary>
    private static void DecryptDataAsync(XmlDocument xmlDocument, Action<XmlDocument?> callback)
    {
        var cts = new CancellationTokenSource();

        Task.Factory.StartNew(() =>
        {
            XmlDocument? result = null;

            try
            {
                result = DecryptData(xmlDocument);
            }
            catch
            {
                // ignored
            }

            if (!cts.Token.IsCancellationRequested)
                Application.Current?.Dispatcher?.BeginInvoke(new Action(() => callback(result)));
        });
    }

    #endregion

    /// <summary>
    ///     Check if the selected device can be upgraded by the available firmware.
    /// </summary>
    private void UpgradeCheck()
    {
        // Called from the SelectedFirmware setter; without a firmware or a product the upgrade is
        // disabled.
        if (SelectedFirmware == null || SelectedProduct == null)
        {
            IsUpgradeEnabled = false;
            return;
        }

        var fileIsExistent = false;
        var canUpgrade = true;
        var fwType = SelectedFirmware.GetType();

        //In case is a generated firmware (Its returned by the primary source)
        if (SelectedFirmware.FwParsedFrom == FwParsedFrom.DB)
        {
            if (fwType == typeof(FwIxnerenMain) || fwType == typeof(FwMiosMain))
            {
                if (File.Exists(SelectedFirmware.File.FullName)) fileIsExistent = true;
            }
            else
            {
                if (File.Exists(SelectedFirmware.File.FullName))
                    fileIsExistent = true;
            }
        }
        else if (SelectedFirmware.FwParsedFrom == FwParsedFrom.Path)
        {
            if (!string.IsNullOrEmpty(UserFwFolderPath))
            {
                if (File.Exists(SelectedFirmware.File.FullName))
                    fileIsExistent = true;
            }
        }

        // Upgrade needs an existing file and a product whose IsValidCpu is true.
        if (fileIsExistent && SelectedProduct.IsValidCpu && canUpgrade) IsUpgradeEnabled = true;
        else IsUpgradeEnabled = false;

        // IncompatibleFlash is also read by the IDataErrorInfo indexer, which keeps
        // ErrorValidationText for an empty path while it is set.
        IncompatibleFlash = !canUpgrade;

        if (IncompatibleFlash)
            ErrorValidationText = TM_Text.IncompatibleFlash;

        // A missing file leaves the not-found text; otherwise the text is cleared.
        if (!fileIsExistent)
        {
            ErrorValidationText = TM_Text.FirmwareFileNotFound;
            return;
        }


        ErrorValidationText = null;

    }

    /// <summary>
    /// Lays windows out row by row in equal cells from the top-left corner: the column is index
    /// modulo numberOfColumns and the row the integer quotient.
    /// </summary>
    private static void GetWindowPosition(Window window, int index, int numberOfColumns)
    {
        window.Left = index % numberOfColumns * window.ActualWidth;
        window.Top = index / numberOfColumns * window.ActualHeight;
    }

    /// <summary>
    /// Counts windows of the given width while the running total stays below VirtualScreenWidth,
    /// capped at count. Example: width 400 on 1920 gives totals 400, 800, 1200, 1600, then 2000
    /// stops, so 4 columns; with count 3 it returns 3.
    /// </summary>
    private static int GetColumnsCount(int count, double width)
    {
        var total = width;
        var cols = 0;

        while (total < SystemParameters.VirtualScreenWidth)
        {
            cols++;
            total += width;
        }

        if (cols <= count) return cols;

        return count;
    }

    #region EventHandler

    /// <summary>
    /// Subscribes to the model's queue, start and completion events; paired with UnhookEvenHandlers
    /// in RefreshSearch and FormIsClosing so no handler is attached twice.
    /// </summary>
    private void HookEventHandlers()
    {
        UpgradeSearch.FoundQueueuAdded += FoundDevices_AddFromQueue;
        UpgradeSearch.DeviceSearchStarted += OnSearchStarted;
        UpgradeSearch.OverallSearchCompleted += OnSearchCompleted;
    }

    private void UnhookEvenHandlers()
    {
        UpgradeSearch.FoundQueueuAdded -= FoundDevices_AddFromQueue;
        UpgradeSearch.DeviceSearchStarted -= OnSearchStarted;
        UpgradeSearch.OverallSearchCompleted -= OnSearchCompleted;
    }

    /// <summary>
    /// Subscribes to PropertyChanged of every Cfg_DeviceIxnerenFound in the selection so
    /// OnOfferFwForUpgradeChanged can refresh HaveFwForOffer; other item types are skipped.
    /// </summary>
    private void HookOfferFirmwareForUpgradeChanged(IEnumerable<object>? _selectedProducts)
    {
        if (_selectedProducts == null)
        {
            return;
        }
        foreach (Cfg_DeviceIxnerenFound? item in _selectedProducts.OfType<Cfg_DeviceIxnerenFound?>())
        {
            item.PropertyChanged += OnOfferFwForUpgradeChanged;
        }
    }

    private void UnhookOfferFirmwareForUpgradeChanged(IEnumerable<object>? _selectedProducts)
    {
        if (_selectedProducts == null)
        {
            return;
        }
        foreach (Cfg_DeviceIxnerenFound? item in _selectedProducts.OfType<Cfg_DeviceIxnerenFound?>())
        {
            item.PropertyChanged -= OnOfferFwForUpgradeChanged;
        }
    }

    /// <summary>
    /// Raised by the model when a search starts: marks it running, disables refresh and tells the
    /// view.
    /// </summary>
    private void OnSearchStarted()
    {
        IsUpgradeSearchInProgress = true;
        IsUpgradeRefreshButtonEnabled = false;
        _view.SetUpgradeSearchStatus(true);
    }

    /// <summary>
    /// Reverses OnSearchStarted when the whole search completes, enabling refresh again.
    /// </summary>
    private void OnSearchCompleted()
    {
        IsUpgradeSearchInProgress = false;
        IsUpgradeRefreshButtonEnabled = true;
        _view.SetUpgradeSearchStatus(false);
    }
    #endregion
}
