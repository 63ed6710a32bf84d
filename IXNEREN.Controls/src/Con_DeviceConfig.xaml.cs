/*
 * Shows a device's configuration tree and handles reading it from the device, writing it back,
 * loading and saving configuration files, and the device actions behind value buttons in the tree.
 * Reads and writes run on a worker thread held in tdev, and they bring logging, message boxes and
 * state changes back to the UI through Dispatcher.Invoke. VM.IsOperationEnabled is the shared
 * gate: an operation clears it before it starts and sets it again when it finishes, and CanClose
 * follows it. File loads compare the file's product and version with the target device and go
 * through a same-product migration, a cross-product migration or a blocked report before the
 * migrated cache is read into the tree. IsModified tracks unsaved edits from tree change
 * notifications, and writes and saves clear it.
 */
using DeviceGenerator;
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Share.MessageBox;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Translates;
using Serilog;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using static System.ObjectExtensions;
using MessageBoxButton = IXNEREN.Share.MessageBox.MessageBoxButton;
using MessageBoxResult = IXNEREN.Share.MessageBox.MessageBoxResult;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace IXNEREN.Controls;

public partial class Con_DeviceConfig : UserControl, I_Close, I_FocusMe
{
	/// <summary>
	/// CopyRunningToBoot_ButtonClick passes this control to Commands.SyncBootRunningConfig and
	/// reads this flag right afterwards to choose between the error message and the follow-up
	/// check. It then resets the flag to false, so a result never carries over to the next click.
	/// </summary>
	public bool ConfigSyncSuccess;

	/// <summary>
	/// Holds the worker thread of the most recent read or write. read_Click and write_Click replace
	/// it each time they start one, and only while VM.IsOperationEnabled allows it.
	/// </summary>
	private Thread? tdev;

	/// <summary>
	/// Backing field of IsClosed. Once it is true, Close and CloseForced return true at once, and
	/// DeviceConfig_View_Unloaded detaches the property-change handlers.
	/// </summary>
	private bool _IsClosed;

	/// <summary>
	/// DeviceConfig_View_Loaded sets this after attaching the device handler, so later Loaded
	/// events do not subscribe that handler again. It stays false while VM.Dev is null.
	/// </summary>
	private bool _isOpened;

	private DelegateCommand? _editItemCmd;

	private DelegateCommand? _copyKeyItemCmd;

	/// <summary>
	/// Backing field of IsModified. MyRoot_PropChanged_Handler raises it, and writes, saves and the
	/// ObretoGama default save lower it.
	/// </summary>
	private bool _isModified;

	/// <summary>
	/// Last tree container handled by x_Tree_SelectedItemChanged. A further change event for the
	/// same container is ignored, so the container is not expanded or refocused again.
	/// </summary>
	private TreeViewItemAdv? lastsel;

	/// <summary>
	/// A left button press inside the tree sets this, and a release or the mouse leaving clears it.
	/// x_Tree_MouseLeftButtonUp marks a release handled when no press inside the tree came before
	/// it, for example a press that started outside the tree.
	/// </summary>
	private bool _allowSelecting;

	/// <summary>
	/// Dev_Config returns this field when it is not null and otherwise falls back to VM.DevAny. The
	/// Dev_Config setter writes VM.DevAny and leaves this field as it is.
	/// </summary>
	private Dev_ConfigAny _dev_Config;

	/// <summary>
	/// Sender of a ShowConfigKeys command that arrived while VM.DevAny was null. It is kept
	/// together with the next field so RefreshShowConfigKeys can replay the command once DevAny is
	/// set. Both are cleared when the command is applied.
	/// </summary>
	private object? _commandBindingShowConfigKeys_sender;

	private ExecutedRoutedEventArgs? _commandBindingShowConfigKeys_e;

	/// <summary>
	/// Bubbling routed event raised by ui_Btn_Click for the ExportConfig and EventTest value
	/// buttons. Its source is a C_ConfigButton that carries VM and the clicked VM_ButtonVal, and
	/// the Tap event adds and removes handlers for it.
	/// </summary>
	public static readonly RoutedEvent ButtonClick =
		EventManager.RegisterRoutedEvent(
			"ButtonClick", RoutingStrategy.Bubble,
			typeof(RoutedEventHandler),
			typeof(Con_DeviceConfig));

    private static int cnt = 0;

    /// <summary>
    /// The Button.ClickEvent handler is attached to the control itself, so clicks from buttons
    /// anywhere inside it, including those built by tree item templates, bubble up to ui_Btn_Click.
    /// UpdateItemContainerStyle runs after InitializeComponent because it reads x_Tree and its
    /// resources.
    /// </summary>
    public Con_DeviceConfig()
    {
        InitializeComponent();
        AddHandler(Button.ClickEvent, new RoutedEventHandler(ui_Btn_Click));
        UpdateItemContainerStyle();
    }

	/// <summary>
	/// Maps a plain CLR event onto the ButtonClick routed event. Subscribers to Tap receive
	/// ButtonClick as it bubbles from this control, and removing a handler detaches it from the
	/// routed event.
	/// </summary>
	public event RoutedEventHandler Tap
	{
		add
		{
			AddHandler(ButtonClick, value);
		}
		remove
		{
			RemoveHandler(ButtonClick, value);
		}
	}

	/// <summary>
	/// upload_Click raises this through OnUploadClick after saving the tree to the device's config
	/// file. It compares the file's write time before and after the event, so what the handlers do
	/// to the file during the call decides whether the old file is restored.
	/// </summary>
	public event UploadClickEventHandler? UploadClick;

	/// <summary>
	/// Invoked on the UI thread after a successful THopWrite. It receives the Cfg_Device captured
	/// when the write started, not the one current when it ends.
	/// </summary>
	public event Action<Cfg_Device>? OnWriteSuccess;

	internal void OnUploadClick(object sender, DeviceEventArgs e)
	{
		this.UploadClick?.Invoke(sender, e);
	}

	/// <summary>
	/// Dispatches a click by the DataContext of the clicked button. Event tree items, device
	/// descriptions and slot rows open Form_ConfigEdit on a label. Value buttons run
	/// VM_ButtonClick, and two of them are also raised again as ButtonClick. A button with any
	/// other DataContext does nothing.
	/// </summary>
	private void ui_Btn_Click(object sender, RoutedEventArgs e)
	{
		if (e == null)
		{
			return;
		}

		// ButtonBase raises the Click event, so clicks from ToggleButton, RepeatButton and other
		// ButtonBase types that are not a Button stop here.
		if (!(e.OriginalSource is Button))
		{
			return;
		}

		// The selected item's Tag holds an Em_TreeItem. Its Cfg key is searched among the groups
		// below VM.MyRoot, so the dialog can show the matching configuration group beside the
		// description label.
		if ((e.OriginalSource as Button).DataContext is C_Ev_Item)
		{
			C_Ev_Item c_Ev_Item = (C_Ev_Item)(e.OriginalSource as Button).DataContext;
			Em_TreeItem em_TreeItem = (Em_TreeItem)c_Ev_Item.SelectedItem.Tag;
			// GetGroup returns null when no group's Tag key matches, and the dialog then opens
			// with no selected group.
			VM_Val_Group gRoup = GetGroup(VM.MyRoot, em_TreeItem.Cfg);
			new Form_ConfigEdit
			{
				Owner = Application.Current.MainWindow,
				VM =
				{
					SelectedGroup = gRoup,
					DescLabel = em_TreeItem.DescLabel
				}
			}.ShowDialog();
			// The dialog edits the DescLabel of em_TreeItem, so the tree item's visible label is
			// refreshed from em_TreeItem.Desc after the dialog closes.
			c_Ev_Item.SelectedItem.Label = em_TreeItem.Desc;
		}
		else if ((e.OriginalSource as Button).DataContext is Cfg_DeviceMios)
		{
			Cfg_DeviceMios cfg_DeviceMios = (Cfg_DeviceMios)(e.OriginalSource as Button).DataContext;
			// Form_ConfigEdit edits a C_Label, so the description is copied into a temporary
			// label. It is copied back after ShowDialog returns, however the dialog was closed.
			C_Label c_Label = new C_Label();
			c_Label.Text = cfg_DeviceMios.Description;
			new Form_ConfigEdit
			{
				Owner = Application.Current.MainWindow,
				VM =
				{
					DescLabel = c_Label
				}
			}.ShowDialog();
			cfg_DeviceMios.Description = c_Label.Text;
		}
		else if ((e.OriginalSource as Button).DataContext is Cfg_MiosSlotRow)
		{
			Cfg_MiosSlotRow cfg_MiosSlotRow = (Cfg_MiosSlotRow)(e.OriginalSource as Button).DataContext;
			// The row's own PinLabel is passed, so edits land on the row directly and nothing
			// needs to be copied back.
			new Form_ConfigEdit
			{
				Owner = Application.Current.MainWindow,
				VM =
				{
					DescLabel = cfg_MiosSlotRow.PinLabel
				}
			}.ShowDialog();
		}

		else if ((e.OriginalSource as Button).DataContext is VM_ButtonVal)
		{
			VM_ButtonVal vM_ButtonVal = (VM_ButtonVal)(e.OriginalSource as Button).DataContext;
			// Every value button first runs its action in VM_ButtonClick. ExportConfig does
			// nothing there and reaches its effect only through the ButtonClick listeners.
			VM_ButtonClick(vM_ButtonVal);
			if (vM_ButtonVal.ButEnum == ValueButtonEnum.ExportConfig || vM_ButtonVal.ButEnum == ValueButtonEnum.EventTest)
			{
				// Marking the Click handled stops it from bubbling further once it has been turned
				// into a ButtonClick event.
				e.Handled = true;
				C_ConfigButton c_ConfigButton = new C_ConfigButton();
				c_ConfigButton.VM = VM;
				c_ConfigButton.BtnVal = vM_ButtonVal;
				RaiseEvent(new RoutedEventArgs(ButtonClick, c_ConfigButton));
			}
		}
	}

	/// <summary>
	/// Searches the groups below the given group for one whose Tag is a BaseConfig with the same
	/// Key. All direct children are checked before the search goes into any child, and it then
	/// descends child by child. If root children A and B exist, B matches and a child of A also
	/// matches, B is returned. When only descendants match, the match under the earliest child
	/// wins. Null means no match anywhere below.
	/// </summary>
	private VM_Val_Group? GetGroup(VM_Val_Group? gg, IKey c)
	{
		foreach (VM_Val_Group group in gg.Groups)
		{
			if (group.Tag is BaseConfig && c.Key.Equals(((BaseConfig)group.Tag).Key))
			{
				return group;
			}
		}
		foreach (VM_Val_Group group2 in gg.Groups)
		{
			VM_Val_Group group3 = GetGroup(group2, c);
			if (group3 != null)
			{
				return group3;
			}
		}
		return null;
	}

	/// <summary>
	/// Runs a value button's action synchronously on the UI thread. The Mios, licence key, SNTP and
	/// Dot1x cases each open their own short connection and show failures as message boxes. The
	/// calibration and MiosButton cases write only the clicked item through WriteButtonValue.
	/// </summary>
	private void VM_ButtonClick(VM_ButtonVal b)
	{
		switch (b.ButEnum)
		{
		case ValueButtonEnum.SntpSetTime:
		{
			Form_ProcessScreen.ShowDialog();
			Form_ConfigSetTime form_ConfigSetTime = new Form_ConfigSetTime();
			form_ConfigSetTime.Owner = Application.Current.MainWindow;
			form_ConfigSetTime.VM.Dev = VM.Dev;
			form_ConfigSetTime.ShowDialog();
			break;
		}
		// Each Mios case builds a new Dev_ConfigAny from VM.Dev and connects. It shows "Mios
		// disabled" when the first read returns 0; otherwise it sets one value to 1 and reports
		// OK. Any exception, including a failed connect, shows "ERROR".
		case ValueButtonEnum.MiosReset:
			try
			{
				Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
				devConfig.Connect(fast: false);
				if ((int)devConfig.Con.SnmpGetIxneren("10.1.0", 1) == 0)
				{
					WPFMessageBox.Show("Mios disabled");
					break;
				}
				devConfig.Con.SnmpSetIxneren("10.100.0", 1);
				devConfig.Disconnect();
				WPFMessageBox.Show("OK");
			}
			catch
			{
				WPFMessageBox.Show("ERROR");
			}
			break;
		case ValueButtonEnum.EventTest:
		{
			// RunEventTest is started on the UI synchronization context and its result is read
			// straight away. False means another operation had VM.IsOperationEnabled off, and the
			// user is told to wait.
			Task<bool> task = Task.Factory.StartNew(() => RunEventTest(VM.SelectedGroup), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.FromCurrentSynchronizationContext());
			if (!task.Result)
			{
				WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.WaitUntilComplete, TM_Text.Question, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			break;
		}
		case ValueButtonEnum.MiosSaveConfig:
			try
			{
				Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
				devConfig.Connect(fast: false);
				if ((int)devConfig.Con.SnmpGetIxneren("10.1.0", 1) == 0)
				{
					WPFMessageBox.Show("Mios disabled");
					break;
				}
				devConfig.Con.SnmpSetIxneren("10.4.0", 1);
				WPFMessageBox.Show("OK");
				devConfig.Disconnect();
			}
			catch
			{
				WPFMessageBox.Show("ERROR", "", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			break;
		case ValueButtonEnum.MiosLoadConfig:
			try
			{
				Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
				devConfig.Connect(fast: false);
				if ((int)devConfig.Con.SnmpGetIxneren("10.1.0", 1) == 0)
				{
					WPFMessageBox.Show("Mios disabled");
					break;
				}
				devConfig.Con.SnmpSetIxneren("10.5.0", 1);
				devConfig.Disconnect();
				WPFMessageBox.Show("OK");
			}
			catch
			{
				WPFMessageBox.Show("ERROR");
			}
			break;
		case ValueButtonEnum.MiosFactoryDefaults:
			try
			{
				Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
				devConfig.Connect(fast: false);
				if ((int)devConfig.Con.SnmpGetIxneren("10.1.0", 1) == 0)
				{
					WPFMessageBox.Show("Mios disabled");
					break;
				}
				devConfig.Con.SnmpSetIxneren("10.6.0", 1);
				devConfig.Disconnect();
				WPFMessageBox.Show("OK");
			}
			catch
			{
				WPFMessageBox.Show("ERROR");
			}
			break;
		case ValueButtonEnum.WriteKey:
		{
			// Form_EnterLicenceForm calls WriteKeyAction with the entered key. The device is
			// contacted only from inside that callback.
			Form_EnterLicenceForm licenceForm = new Form_EnterLicenceForm
			{
				Owner = Application.Current.MainWindow,
				WriteKeyAction = new Action<string>(delegate(string key)
				{
					try
					{
						StringBuilder stringBuilder = new StringBuilder();
						stringBuilder.Append(key);
						// The key is padded by appending "30" until it is at least 32 characters
						// long. A 28-character key gets two appends and ends at 32. A 27-character
						// key gets three appends and ends at 33. A key of 32 or more characters is
						// sent unchanged.
						while (stringBuilder.Length < 32)
						{
							stringBuilder.Append("30");
						}
						string userLicense = stringBuilder.ToString();
						Form_ProcessScreen.ShowDialog();
						Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
						devConfig.Connect(fast: false);
						// After the padded key is written, the licence is read back through
						// PgmLicence and its text goes into the completion message. The process
						// screen is closed before the message box on both the success path and the
						// failure path.
						devConfig.Con.SnmpSetIxneren("1.8.200.10.0", userLicense);
						string licenceText = ((Protocol)new PgmLicence(1)).Read(devConfig.Con).ToString();
						Form_ProcessScreen.CustomWindowClose();
						WPFMessageBox.Show(string.Format(TM_Text.WriteKeyCompleted, licenceText), TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
						devConfig.Disconnect();
					}
					catch
					{
						Form_ProcessScreen.CustomWindowClose();
						WPFMessageBox.Show(TM_Text.WriteKeyFailed, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
					}
				})
			};
			licenceForm.ShowDialog();
			break;
		}
		// The same key is set to 2 and then to 1. The device time is read only after the user
		// dismisses the first message, which gives the device the few seconds that message asks
		// for.
		case ValueButtonEnum.SntpSynchronize:
			try
			{
				Form_ProcessScreen.ShowDialog();
				Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
				devConfig.Connect(fast: false);
				devConfig.Con.SnmpSetIxneren("1.8.2.1.0", 2);
				devConfig.Con.SnmpSetIxneren("1.8.2.1.0", 1);
				Form_ProcessScreen.CustomWindowClose();
				WPFMessageBox.Show("OK, SNTP try to synchronize, wait few seconds", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				Form_ProcessScreen.ShowDialog();
				string time = "";
				// The second argument is a string here where the int reads pass 1, and the result
				// is cast to string.
				time = (string)devConfig.Con.SnmpGetIxneren("1.8.2.2.0", time);
				devConfig.Disconnect();
				Form_ProcessScreen.CustomWindowClose();
				WPFMessageBox.Show($"Actual device time is {time}", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			catch
			{
				WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ConnectionError, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
			}
			// Also runs after the catch, so the process screen is closed even when the connection
			// failed while the screen was still open.
			Form_ProcessScreen.CustomWindowClose();
			break;
		// Form_CalibrationZaltanorH2O calls CalibrationAction itself. With runInOwnThread false
		// the write goes straight to opWrite, so a failure is thrown into the form's call instead
		// of being shown by THopWrite.
		case ValueButtonEnum.MiosH2OCalibrationDryButton:
			new Form_CalibrationZaltanorH2O(TM_Text.PlaceIntoDry)
			{
				Owner = Application.Current.MainWindow,
				CalibrationAction = new Action(delegate
				{
					WriteButtonValue(b, runInOwnThread: false);
				})
			}.ShowDialog();
			break;
		case ValueButtonEnum.MiosH2OCalibrationWetButton:
			new Form_CalibrationZaltanorH2O(TM_Text.PlaceIntoWet)
			{
				Owner = Application.Current.MainWindow,
				CalibrationAction = new Action(delegate
				{
					WriteButtonValue(b, runInOwnThread: false);
				})
			}.ShowDialog();
			break;
		case ValueButtonEnum.MiosButton:
			// Writes only the clicked button's item through THopWrite, which logs the command,
			// shows any error and runs the post-write sync and reboot checks.
			WriteButtonValue(b, runInOwnThread: true);
			break;
		// Both Dot1x buttons use the shared Dev_Config. MapAny maps the button to a
		// Dev_ItemIxneren, and the matching configuration object is found in Dev_Config.Configs by
		// equal type and key. First throws when there is no match, which leads to the failure text
		// in the catch. The button's boolean property is then set to true by reflection while the
		// connection is still open.
		case ValueButtonEnum.PortDot1xPaeConfig_Initialize:
		case ValueButtonEnum.PortDot1xPaeConfig_Reauthenticate:
			try
			{
				Dev_Config.Dispatcher = Dispatcher;
				Dev_Config.Connect(fast: false);
				Dev_ItemIxneren cit = (Dev_ItemIxneren)VM.MapAny[b];
				IKey readCfg = Dev_Config.Configs.Where((IKey w) => w.GetType().Equals(cit.Config.GetType()) && w.Key.Equals(cit.Config.Key)).First();
				Dot1xSystemConfig mainConfig = Dev_Config.Configs.FirstOrDefault((IKey w) => w is Dot1xSystemConfig) as Dot1xSystemConfig;
				// The enabled check runs only when both the port config and a Dot1xSystemConfig
				// are found. If either is missing, the property is set without the check.
				if (readCfg is PortDot1xPaeConfig portConfig && mainConfig is Dot1xSystemConfig)
				{
					if (portConfig.PortMode == Dot1xPortPaeMode.None || !mainConfig.Enabled)
					{
						// The Initialize button gets the initialization text; the Reauthenticate
						// button gets the reauthentication text.
						string notEnabledText = ((b.ButEnum != ValueButtonEnum.PortDot1xPaeConfig_Initialize) ? TM_Text.dot1X_isNotEnabled_reauthentication : TM_Text.dot1X_isNotEnabled_initialization);
						WPFMessageBox.Show(notEnabledText, string.Empty, MessageBoxButton.OK, MessageBoxImage.Asterisk);
						Dev_Config.Disconnect();
						break;
					}
				}
				cit.PropInfo.SetValue(readCfg, value: true, null);
				Dev_Config.Disconnect();
				string resultText = "OK";
				switch (b.ButEnum)
				{
				case ValueButtonEnum.PortDot1xPaeConfig_Initialize:
					resultText = TM_Text.Initialize_OK;
					break;
				case ValueButtonEnum.PortDot1xPaeConfig_Reauthenticate:
					resultText = TM_Text.Reauthenticate_OK;
					break;
				}
				WPFMessageBox.Show(resultText, string.Empty, MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			catch
			{
				string errorText = "ERROR";
				switch (b.ButEnum)
				{
				case ValueButtonEnum.PortDot1xPaeConfig_Initialize:
					errorText = TM_Text.Initialize_Failed;
					break;
				case ValueButtonEnum.PortDot1xPaeConfig_Reauthenticate:
					errorText = TM_Text.Reauthenticate_Failed;
					break;
				}
				WPFMessageBox.Show(errorText);
			}
			break;
		case ValueButtonEnum.PasswordChange:
		{
			// Takes the first VM_PasswordVal among the selected group's items. The hash from
			// Form_PasswordChange is stored only when the form reports that a password was set;
			// otherwise ValPassword stays as it was.
			VM_PasswordVal vM_PasswordVal = VM.SelectedGroup.Items.Select((VM_Val_Item item) => item.ItemVm).OfType<VM_PasswordVal>().FirstOrDefault();
			if (vM_PasswordVal == null)
			{
				WPFMessageBox.Show("No VM_PasswordVal configuration item found!");
				break;
			}
			Form_PasswordChange form_PasswordChange = new Form_PasswordChange(vM_PasswordVal);
			form_PasswordChange.ShowDialog();
			if (form_PasswordChange.WasPasswordSet)
			{
				vM_PasswordVal.ValPassword = form_PasswordChange.HashedPassword;
			}
			break;
		}
		// These values need no action here. ExportConfig is still raised again as ButtonClick by
		// ui_Btn_Click.
		case ValueButtonEnum.None:
		case ValueButtonEnum.ExportConfig:
		case ValueButtonEnum.ImportConfig:
		case ValueButtonEnum.ResetToDefault:
		case ValueButtonEnum.Reboot:
		case ValueButtonEnum.FirmwareUpgrade:
			break;
		default:
			// Any button value without its own case here just shows its label.
			WPFMessageBox.Show(((VM_BaseVal)b).Label);
			break;
		}
	}

	/// <summary>
	/// Writes one item by placing it alone in a new VM_Val_Group, so only that item is sent. Single
	/// throws if the selected group holds no item, or more than one item, whose ItemVm equals the
	/// button. With runInOwnThread true the write goes through THopWrite, which logs it and shows
	/// any error. With false only opWrite runs, and its exceptions reach the caller and skip the
	/// IsChanged reset.
	/// </summary>
	private void WriteButtonValue(VM_ButtonVal b, bool runInOwnThread = true)
	{
		VM_Val_Group vM_Val_Group = new VM_Val_Group();
		VM_Val_Item item = VM.SelectedGroup.Items.Single((VM_Val_Item x) => Equals(x.ItemVm, b));
		vM_Val_Group.Items.Add(item);
		if (runInOwnThread)
		{
			THopWrite(vM_Val_Group);
		}
		else
		{
			opWrite(vM_Val_Group);
		}
		item.ItemVm.IsChanged = false;
	}

	/// <summary>
	/// Sends a test for the event entry of a remap group. It returns false only when another
	/// operation is running; every other outcome, errors included, returns true after its message
	/// box. If the event item has unsaved edits, the group is written first so the device tests the
	/// edited values. Afterwards the device gets the ValDef values back, and the edited values
	/// return to the tree as pending changes.
	/// </summary>
	private bool RunEventTest(VM_Val_Group? group)
	{
		if (!VM.IsOperationEnabled)
		{
			return false;
		}
		try
		{
			object valDefCopy = null;
			object valCopy = null;
			Form_ProcessScreen.ShowDialog();
			// THopWrite sets VM.IsOperationEnabled back to true when it finishes, which is why the
			// gate is cleared again after the first write below.
			VM.IsOperationEnabled = false;
			// First throws when the group has no VM_EventVal item, and the catch below turns that
			// into the connection error message.
			VM_BaseVal vM_BaseVal = group.Items.First((VM_Val_Item x) => x.ItemVm is VM_EventVal).ItemVm;
			if (vM_BaseVal.IsChanged)
			{
				valDefCopy = vM_BaseVal.ValDef.Copy();
				valCopy = vM_BaseVal.Val.Copy();
				THopWrite(group);
				// If IsChanged is still set after the write, the write counts as failed. The
				// OperationCanceledException ends in the catch below with the connection error
				// message.
				if (vM_BaseVal.IsChanged)
				{
					throw new OperationCanceledException();
				}
				VM.IsOperationEnabled = false;
			}
			// The group's Tag must be a RemapTable2Config. Its Index is appended to both keys, so
			// index 3 reads "1.8.6.3.1.21.3" and writes "1.8.6.3.1.25.3".
			int index = ((IndexConfig)(group.Tag as RemapTable2Config)).Index;
			Dev_ConfigAny devConfig = Dev_ConfigAny.NewDevice(VM.Dev);
			devConfig.Connect(false);
			int eventState = (int)devConfig.Con.SnmpGetIxneren($"1.8.6.3.1.21.{index}", 1);
			bool canceled;
			// A state of 1 sends 1 at once. A state of 2 asks the user for a value with
			// Form_EventActionValue. A state of 0 or any other value sends nothing. Only a dialog
			// that does not return true counts as canceled.
			switch (eventState)
			{
			default:
				canceled = false;
				break;
			case 1:
				devConfig.Con.SnmpSetIxneren($"1.8.6.3.1.25.{index}", 1);
				canceled = false;
				break;
			case 2:
			{
				Form_ProcessScreen.CustomWindowClose();
				Form_EventActionValue form_EventActionValue = new Form_EventActionValue
				{
					Owner = Application.Current.MainWindow
				};
				bool? dialogResult = form_EventActionValue.ShowDialog();
				Form_ProcessScreen.ShowDialog();
				if (dialogResult == true)
				{
					// A value of -1 from an accepted dialog sends nothing but is still reported as
					// OK.
					if (form_EventActionValue.Value != -1)
					{
						devConfig.Con.SnmpSetIxneren($"1.8.6.3.1.25.{index}", form_EventActionValue.Value);
					}
					canceled = false;
				}
				else
				{
					canceled = true;
				}
				break;
			}
			case 0:
				canceled = false;
				break;
			}
			devConfig.Disconnect();
			if (valDefCopy != null && valCopy != null)
			{
				// Copies every public instance property that can be both read and written from the
				// ValDef copy into Val, marks the item changed and writes the group again. The
				// device therefore ends up holding those values.
				PropertyInfo[] properties = ((object)vM_BaseVal.Val).GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
				foreach (PropertyInfo propertyInfo in properties)
				{
					if (propertyInfo.CanRead && propertyInfo.CanWrite)
					{
						propertyInfo.SetValue(vM_BaseVal.Val, propertyInfo.GetValue(valDefCopy, null), null);
					}
					vM_BaseVal.IsChanged = true;
				}
				THopWrite(group);
				if (vM_BaseVal.IsChanged)
				{
					throw new OperationCanceledException();
				}
				// Val then takes back the values saved before the test and stays marked changed,
				// so the edits remain pending in the tree while the device holds the ValDef
				// values.
				properties = ((object)vM_BaseVal.Val).GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
				foreach (PropertyInfo propertyInfo2 in properties)
				{
					if (propertyInfo2.CanRead && propertyInfo2.CanWrite)
					{
						propertyInfo2.SetValue(vM_BaseVal.Val, propertyInfo2.GetValue(valCopy, null), null);
					}
					vM_BaseVal.IsChanged = true;
				}
			}
			Form_ProcessScreen.CustomWindowClose();
			if (!canceled)
			{
				WPFMessageBox.Show(TM_Text.Ok, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
			}
			else
			{
				WPFMessageBox.Show(TM_Text.Canceled, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);
			}
		}
		catch (Exception)
		{
			Form_ProcessScreen.CustomWindowClose();
			WPFMessageBox.Show(TM_Text.ConnectionError, TM_Text.Simuland, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
		}
		finally
		{
			// Runs on every path past the first check, so an error does not leave operations
			// disabled.
			VM.IsOperationEnabled = true;
		}
		return true;
	}

    /// <summary>
    /// VM and x_VM are the same object, and the code below uses both names for it.
    /// </summary>
    public VM_DeviceConfig VM => x_VM;

    /// <summary>
    /// Starts opRead on a new thread after clearing VM.IsOperationEnabled; opRead sets it again
    /// when it finishes. Clicks while an operation runs, or with no group selected, are ignored.
    /// </summary>
    public void read_Click(object sender, RoutedEventArgs e)
	{
		if (VM.IsOperationEnabled && VM.SelectedGroup != null)
		{
			VM.IsOperationEnabled = false;
			tdev = new Thread(opRead)
			{
				Name = "tdev Thread"
			};
			tdev.Start();
		}
	}

	/// <summary>
	/// Moves keyboard focus from the focused element to the next one and then to the main window.
	/// The element being left therefore goes through its lost-focus handling before a write starts.
	/// </summary>
	private void MoveFocus()
	{
		TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
		UIElement focusedElement = Keyboard.FocusedElement as UIElement;
		if (focusedElement != null)
		{
			focusedElement.MoveFocus(request);
			Keyboard.Focus(Application.Current.MainWindow);
		}
	}

	/// <summary>
	/// Thread.Start without an argument passes null to THopWrite, and a null argument makes opWrite
	/// write the whole tree.
	/// </summary>
	public void write_Click(object sender, RoutedEventArgs e)
	{
		VM.AbortWriteOperationInProgress = false;
		MoveFocus();
		// The flag is reset above, so it can only be set here if something reacted during the
		// focus move. The write is then dropped, and focus moves on once more.
		if (VM.AbortWriteOperationInProgress)
		{
			UIElement uIElement = Keyboard.FocusedElement as UIElement;
			uIElement?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			return;
		}
		if (!VM.IsOperationEnabled)
		{
			return;
		}
		if (VM.SelectedGroup == null)
		{
			return;
		}
		VM.IsOperationEnabled = false;
		tdev = new Thread(THopWrite)
		{
			Name = "tdev Thread"
		};
		tdev.Start();
	}

	/// <summary>
	/// Runs on the worker thread started by read_Click. Dev_Config connects, reads into x_VM and
	/// disconnects in the finally block, even when Read throws. Logging and message boxes go
	/// through Dispatcher.Invoke because they touch the UI. Exc_NotEquals_Base errors show their
	/// own message; all other errors show a generic read error.
	/// </summary>
	private void opRead(object obj)
	{
		bool wasSuccess = false;

		this.Dispatcher.Invoke(() =>
		{
			App_Project.AddLog(new Log_UserCmdExecute(E_Log_UserCommand.DevConfigRead));
		});

		try
		{
			Dev_ConfigAny dev_ConfigAny = Dev_Config;
			dev_ConfigAny.Dispatcher = Dispatcher;
			try
			{
				dev_ConfigAny.Connect(fast: false);
				dev_ConfigAny.Read(x_VM);
			}
			finally
			{
				dev_ConfigAny.Disconnect();
			}
			wasSuccess = true;
		}
		catch (Exc_NotEquals_Base ex)
		{
			this.Dispatcher.Invoke(() =>
			{
				App_Project.AddLog(new Log_UserCmdFailed(E_Log_UserCommand.DevConfigRead));
				WPFMessageBox.Show(Application.Current.MainWindow, ex.Message, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
			});
		}
		catch
		{
			this.Dispatcher.Invoke(() =>
			{
				App_Project.AddLog(new Log_UserCmdFailed(E_Log_UserCommand.DevConfigRead));
				WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ErrorDuringRead, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
			});
		}

		// Runs after both success and failure, so the gate reopens and a done entry is logged even
		// after a failed read. The boot sync and pending reboot checks run only after a successful
		// read, using the USB variants for USB devices.
		this.Dispatcher.Invoke(() =>
		{
			VM.IsOperationEnabled = true;
			App_Project.AddLog(new Log_UserCmdDone(E_Log_UserCommand.DevConfigRead));
			if (wasSuccess)
			{
				if (x_VM.IsUsb)
				{
					Task_RunningBootSync.CheckSyncUSB(VM.Dev);
				}
				else
				{
					Task_RunningBootSync.CheckSync(VM.Dev);
				}
				if (x_VM.IsUsb)
				{
					Task_DelayedReboot.CheckPendingRebootUSB(VM.Dev);
					// The return keeps a USB device from also getting the long reboot check below.
					return;
				}
				Task_DelayedReboot.CheckPendingRebootLong(VM.Dev);
			}
		});
	}

	/// <summary>
	/// Runs either on a worker thread from write_Click or directly from WriteButtonValue and
	/// RunEventTest. ConfigDev is captured first so OnWriteSuccess receives the device the write
	/// started with. Each failure path logs, shows its message on the UI thread and leaves
	/// wasSuccess false.
	/// </summary>
	private void THopWrite(object obj)
	{
		Cfg_Device configOnWriteStart = ConfigDev;
		bool wasSuccess = false;

		this.Dispatcher.Invoke(() =>
		{
			App_Project.AddLog(new Log_UserCmdExecute(E_Log_UserCommand.DevConfigWrite));
		});

		try
		{
			opWrite(obj);
			// For a Cfg_DeviceIxneren with StartRebootBeforeEachWrite set, the code waits one
			// second, then reaches the device over a new connection and makes a single read. Any
			// exception there becomes BadConSnmpException and shows the lost-connection message.
			if (VM.Dev is Cfg_DeviceIxneren config_DeviceIxneren && config_DeviceIxneren.StartRebootBeforeEachWrite)
			{
				try
				{
					Thread.Sleep(1000);
					NewEthIxnerenConnection newEthIxnerenConnection = new NewEthIxnerenConnection(config_DeviceIxneren);
					newEthIxnerenConnection.Connect();
					string text = (string)newEthIxnerenConnection.SnmpGet(".1.3.6.1.4.1.38616.1.1.4.0", string.Empty);
					newEthIxnerenConnection.Disconnect();
				}
				catch (Exception)
				{
					throw new BadConSnmpException();
				}
			}
			wasSuccess = true;
		}
		catch (Exc_NotEquals_Base ex)
		{
			this.Dispatcher.Invoke(() =>
			{
				App_Project.AddLog(new Log_UserCmdFailed(E_Log_UserCommand.DevConfigWrite));
				WPFMessageBox.Show(Application.Current.MainWindow, ex.Message, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
			});
			wasSuccess = false;
		}
		catch (BadConSnmpException)
		{
			this.Dispatcher.Invoke(() =>
			{
				App_Project.AddLog(new Log_UserCmdFailed(E_Log_UserCommand.DevConfigWrite));
				WPFMessageBox.Show(Application.Current.MainWindow, "Connection to the device was lost after writing configuration.", TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
			});
			wasSuccess = false;
		}
		catch (Exception)
		{
			this.Dispatcher.Invoke(() =>
			{
				App_Project.AddLog(new Log_UserCmdFailed(E_Log_UserCommand.DevConfigWrite));
				WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ErrorDuringWrite, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
			});
			wasSuccess = false;
		}

		// Runs after every path. Only a successful write logs done, raises OnWriteSuccess and runs
		// the sync and reboot checks.
		this.Dispatcher.Invoke(() =>
		{
			VM.IsOperationEnabled = true;
			if (wasSuccess)
			{
				App_Project.AddLog(new Log_UserCmdDone(E_Log_UserCommand.DevConfigWrite));
				OnWriteSuccess?.Invoke(configOnWriteStart);
				if (VM.IsUsb)
				{
					Task_RunningBootSync.CheckSyncUSB(VM.Dev);
				}
				else
				{
					Task_RunningBootSync.CheckSync(VM.Dev);
				}
				// A successful write stops the reboot armed in opWrite. The USB path passes doConnect
				// false, matching how the reboot was set.
				if (VM.IsUsb && VM.StartRebootBeforeEachWrite)
				{
					x_VM.Dev.StopDelayedReboot(doConnect: false);
					Task_DelayedReboot.CheckPendingRebootUSB(VM.Dev);
				}
				else if (VM.StartRebootBeforeEachWrite)
				{
					VM.Dev.StopDelayedReboot();
					Task_DelayedReboot.CheckPendingRebootLong(VM.Dev);
				}
			}
		});
	}

	/// <summary>
	/// Writes in two passes. The first pass connects and arms the delayed reboot when
	/// StartRebootBeforeEachWrite is set. It writes the whole tree for a null obj or only the given
	/// VM_Val_Group, and disconnects in the finally block; an obj of any other type writes nothing.
	/// For devices that are not USB, a second pass writes the same content again with
	/// IsEnabledWriteDefault on, saves the defaults and refreshes the modified state.
	/// </summary>
	private void opWrite(object obj)
	{
		Dev_ConfigAny dev_ConfigAny = Dev_Config;
		dev_ConfigAny.Dispatcher = Dispatcher;
		try
		{
			dev_ConfigAny.Connect(fast: false);
			if (VM.Dev.StartRebootBeforeEachWrite)
			{
				if (VM.IsUsb)
				{
					// A null DoRebootAfterSecs becomes 0 through GetValueOrDefault. USB devices
					// arm the reboot with doConnect false and use the USB pending-reboot check.
					VM.Dev.SetDelayedReboot(VM.Dev.DoRebootAfterSecs.GetValueOrDefault(), doConnect: false);
					Task_DelayedReboot.CheckPendingRebootUSB(VM.Dev);
				}
				else
				{
					VM.Dev.SetDelayedReboot(VM.Dev.DoRebootAfterSecs.GetValueOrDefault());
					Task_DelayedReboot.CheckPendingRebootLong(VM.Dev);
				}
			}
			if (obj == null)
			{
				dev_ConfigAny.Write(x_VM);
			}
			else if (obj is VM_Val_Group offlineRoot)
			{
				dev_ConfigAny.Write(x_VM, offlineRoot);
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
		finally
		{
			dev_ConfigAny.Disconnect();
		}
		if (VM.IsUsb)
		{
			return;
		}
		try
		{
			// The finally block resets this flag, so a failure in this pass does not leave
			// IsEnabledWriteDefault on for later writes.
			dev_ConfigAny.IsEnabledWriteDefault = true;
			if (obj == null)
			{
				dev_ConfigAny.Write(x_VM);
			}
			else if (obj is VM_Val_Group root)
			{
				dev_ConfigAny.Write(x_VM, root);
			}
			SaveDef(dev_ConfigAny);
			dev_ConfigAny.RefreshDeviceConnections();
			dev_ConfigAny.IsLocalConfigModified(dev_ConfigAny.IsConfigModified());
			// After these two branches, IsModified equals VM.Dev.IsLocalConfigModified.
			if (!VM.Dev.IsLocalConfigModified && IsModified)
			{
				IsModified = false;
			}
			else if (VM.Dev.IsLocalConfigModified && !IsModified)
			{
				IsModified = true;
			}
		}
		finally
		{
			dev_ConfigAny.IsEnabledWriteDefault = false;
		}
	}

	public bool IsClosed
	{
		get
		{
			return _IsClosed;
		}
		set
		{
			_IsClosed = value;
		}
	}

	public void SaveDef(Dev_ConfigAny dev)
	{
		// For ObretoGama devices, saving defaults also counts as saving, so the modified flag is
		// cleared here. Other devices keep their flag.
		if (dev is Dev_ConfigObretoGama)
		{
			dev.SaveDef();
			IsModified = false;
		}
		else
		{
			dev.SaveDef();
		}
	}

	/// <summary>
	/// Returns false only when Dev_Config.Save fails; every other case counts as success. For
	/// ObretoGama devices with saveLocalConfig false, nothing is saved and IsModified is kept. For
	/// other devices IsModified is cleared even when saveLocalConfig is false, so CloseForced
	/// leaves the control unmodified.
	/// </summary>
	public bool Save(bool saveLocalConfig)
	{
		if (Dev_Config is Dev_ConfigObretoGama)
		{
			if (saveLocalConfig)
			{
				if (Dev_Config.Save())
				{
					IsModified = false;
					return true;
				}
				return false;
			}
			return true;
		}
		else
		{
			// Non-ObretoGama devices first store the current tree as defaults when there are
			// unsaved edits, and only then save the file.
			if (saveLocalConfig && IsModified)
			{
				Dev_Config.IsEnabledWriteDefault = true;
				try
				{
					Dev_Config.Write(x_VM);
					Dev_Config.SaveDef();
				}
				finally
				{
					Dev_Config.IsEnabledWriteDefault = false;
				}
			}
			if (saveLocalConfig && !Dev_Config.Save())
			{
				return false;
			}
		}
		IsModified = false;
		return true;
	}

	/// <summary>
	/// Created on first use and reused afterwards. It puts the selected tree container into edit
	/// mode, and item_AfterItemEdit stores the edited text when editing ends.
	/// </summary>
	public DelegateCommand? EditItemCommand
	{
		get
		{
			if (_editItemCmd == null)
			{
				_editItemCmd = new DelegateCommand(delegate
				{
					x_Tree.SelectedContainer.IsInEditMode = true;
				});
			}
			return _editItemCmd;
		}
	}

	/// <summary>
	/// Copies the selected group's GroupText wrapped in square brackets, so a group text of Network
	/// becomes "[Network]". Any exception is swallowed, for example when nothing is selected or the
	/// header is not a VM_Val_Group.
	/// </summary>
	public DelegateCommand? CopyKeyItemCommand
	{
		get
		{
			return _copyKeyItemCmd ?? (_copyKeyItemCmd = new DelegateCommand(delegate
			{
				try
				{
					string groupText = ((VM_Val_Group)x_Tree.SelectedContainer.Header).GroupText;
					Clipboard.SetText("[" + groupText + "]");
				}
				catch
				{
				}
			}));
		}
	}

	/// <summary>
	/// The EventSetter in UpdateItemContainerStyle hooks this to every tree item. It copies the new
	/// text from the editor into the group behind the item.
	/// </summary>
	private void item_AfterItemEdit(object sender, EditModeChangeEventArgs e)
	{
		((VM_Val_Group)(e.OriginalSource as TreeViewItemAdv).Header).GroupText = (string)e.NewValue;
	}

	/// <summary>
	/// Returns true at once if already closed and refuses while an operation runs. Otherwise the
	/// control counts as closed only if Save succeeds, so a failed save keeps it open.
	/// </summary>
	public bool Close(bool save)
	{
		if (IsClosed)
		{
			return true;
		}
		if (!CanClose)
		{
			return false;
		}
		return IsClosed = Save(save);
	}

	/// <summary>
	/// Skips the CanClose check and ignores the result of Save, so it closes even while an
	/// operation runs or when saving fails.
	/// </summary>
	public bool CloseForced()
	{
		if (IsClosed)
		{
			return true;
		}
		Save(saveLocalConfig: false);
		IsClosed = true;
		return true;
	}

	/// <summary>
	/// Backup views cannot be saved; every other view can.
	/// </summary>
	public bool IsSaveable
	{
		get
		{
			if (x_VM.IsBackup)
			{
				return false;
			}
			return true;
		}
	}

	public bool IsModified
	{
		get
		{
			return _isModified;
		}
		set
		{
			_isModified = value;
		}
	}

	/// <summary>
	/// Closing is refused while a read, write or other gated operation has VM.IsOperationEnabled
	/// off.
	/// </summary>
	public bool CanClose => VM.IsOperationEnabled;

	/// <summary>
	/// Escape pressed in the tree is raised again as a KeyDown on the main window, so the window's
	/// own Escape handling runs. The tree's event is not marked handled.
	/// </summary>
	private void x_Tree_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Escape)
		{
			Application.Current.MainWindow.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, e.Key)
			{
				RoutedEvent = Keyboard.KeyDownEvent
			});
		}
	}

	/// <summary>
	/// Ignored while an operation runs. Only Cfg_DeviceIxneren and Cfg_DeviceMios devices get the
	/// dialog, with the device's serial as the starting file name; any other device returns without
	/// one. Both .sim4 and .sim4a files are accepted.
	/// </summary>
	public void load_Click(object sender, RoutedEventArgs e)
	{
		if (!VM.IsOperationEnabled)
		{
			return;
		}
		System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
		if (VM.Dev is Cfg_DeviceIxneren)
		{
			openFileDialog.FileName = (VM.Dev as Cfg_DeviceIxneren).Serial;
		}
		else if (VM.Dev is Cfg_DeviceMios)
		{
			openFileDialog.FileName = (VM.Dev as Cfg_DeviceMios).Serial;
		}
		else
		{
			return;
		}
		openFileDialog.DefaultExt = "sim4";
		openFileDialog.Filter = string.Format("Simuland.v4 files (*.sim4;*.sim4a)|*.sim4;*.sim4a");
		if (openFileDialog.ShowDialog(C_OldWindow.GetIWin32Window(this)) != System.Windows.Forms.DialogResult.OK)
		{
			return;
		}
		try
		{
			// ObretoGama devices load straight into the live configuration. Every other device goes
			// through product and version classification, which may migrate the file.
			if (VM.Dev is Cfg_DeviceIxnerenObretoGama)
			{
				Dev_Config.TryLoadFile(openFileDialog.FileName);
			}
			else
			{
				DispatchLoad(openFileDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			// InvalidHashException shows the corrupted-file message; any other exception from
			// loading shows the generic load error.
			if (ex is InvalidHashException)
			{
				WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.CorruptedFile, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			else
			{
				WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.LoadError, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}
	}

	/// <summary>
	/// Reads the file into a ConfigCache first and takes the product and version from it. For a
	/// Cfg_DeviceIxneren target, LoadScenarioClassifier compares them with the device's product and
	/// version. Identical and SameProductVersion go through the same-product migration,
	/// CrossProduct goes through the cross-product migration, and any other scenario only shows the
	/// blocked report and loads nothing.
	/// </summary>
	private void DispatchLoad(string fileName)
	{
		ConfigCache cache = DeviceConfigurator.LoadFromFile(fileName);
		ProductIxneren srcProduct = ExtractProductFromCache(cache);
		int srcVersion = ExtractVersionFromCache(cache);
		Cfg_DeviceIxneren cfg_DeviceIxneren = VM.Dev as Cfg_DeviceIxneren;
		// Devices other than Ixneren have no product or version to compare, so their files are
		// loaded as they are.
		if (cfg_DeviceIxneren == null)
		{
			LoadDirect(fileName);
			return;
		}
		LoadClassification loadClassification = new LoadScenarioClassifier(new MigrationPolicy()).Classify(srcProduct, srcVersion, cfg_DeviceIxneren.IxnerenProduct, cfg_DeviceIxneren.IxnerenVersion);
		switch (loadClassification.Scenario)
		{
		case LoadScenario.Identical:
		case LoadScenario.SameProductVersion:
			RunSameProductMigration(fileName, cache, srcProduct, srcVersion, cfg_DeviceIxneren);
			break;
		case LoadScenario.CrossProduct:
			RunCrossProductMigration(fileName, cache, srcProduct, srcVersion, cfg_DeviceIxneren);
			break;
		default:
			ShowBlockedReport(loadClassification, srcProduct, srcVersion, cfg_DeviceIxneren);
			break;
		}
	}

	/// <summary>
	/// Loads into a new file-mode device instead of the shared Dev_Config. The tree is read from it
	/// only after any load errors are accepted.
	/// </summary>
	private void LoadDirect(string fileName)
	{
		Dev_ConfigAny dev_ConfigAny = Dev_ConfigAny.NewDevice(VM.Dev, isFile: true);
		BaseError[] errs = dev_ConfigAny.TryLoadFile(fileName);
		ShowResidualErrorsAndRead(dev_ConfigAny, errs);
	}

	/// <summary>
	/// A null or empty errs reads straight into the tree. Otherwise the errors are listed one per
	/// line as "1. first description", "2. second description" and so on, and any answer other than
	/// OK leaves the tree unchanged.
	/// </summary>
	private void ShowResidualErrorsAndRead(Dev_ConfigAny dev, BaseError[] errs)
	{
		if (errs != null && errs.Length != 0)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine(TM_Text.MigrationResidualErrorsInfo);
			stringBuilder.AppendLine();
			int num = 1;
			foreach (BaseError error in errs)
			{
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}. {1}", num++, error.Description);
				stringBuilder.AppendLine();
			}
			if (WPFMessageBox.Show(Application.Current.MainWindow, stringBuilder.ToString(), TM_Text.MigrationResidualErrorsCaption, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) != MessageBoxResult.OK)
			{
				return;
			}
		}
		dev.Read(x_VM);
	}

	/// <summary>
	/// VM.Dev and the target product and version are copied into locals here, so the compute
	/// delegate uses only captured values and never reads VM.
	/// </summary>
	private void RunSameProductMigration(string fileName, ConfigCache srcCache, ProductIxneren srcProduct, int srcVersion, Cfg_DeviceIxneren dst)
	{
		Cfg_Device devModel = VM.Dev;
		ProductIxneren dstProduct = dst.IxnerenProduct;
		int dstVersion = dst.IxnerenVersion;
		RunMigrationWithProgress(fileName, srcProduct, srcVersion, dstProduct, dstVersion, ExtractSerialFromCache(srcCache), ExtractMacFromCache(srcCache), (IProgress<MigrationLoadProgress> progress) => ComputeSameProduct(devModel, srcCache, srcProduct, srcVersion, dstProduct, dstVersion, progress));
	}

	/// <summary>
	/// Reports four phases, from 1 of 4 to 4 of 4. It snapshots the target device's live baseline
	/// and builds a snapshot of a virtual device for the file's product and version. It then plans
	/// the migration and runs ExecuteSameProduct over the file cache, the baseline and the virtual
	/// snapshot. A missing virtual device or a failed execution returns an error outcome instead of
	/// throwing.
	/// </summary>
	private static MigrationLoadOutcome ComputeSameProduct(Cfg_Device devModel, ConfigCache srcCache, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion, IProgress<MigrationLoadProgress> progress)
	{
		progress.Report(new MigrationLoadProgress(1, 4, TM_Text.MigrationPhaseReadingDevice));
		Dev_ConfigIxneren dev_ConfigIxneren = (Dev_ConfigIxneren)Dev_ConfigAny.NewDevice(devModel, isFile: true);
		ConfigCache liveBaselineSnapshot = dev_ConfigIxneren.GetLiveBaselineSnapshot();
		progress.Report(new MigrationLoadProgress(2, 4, TM_Text.MigrationPhaseAnalyzingSource));
		DeviceIxneren virtualDevice = DeviceIxneren.GetVirtualDevice(srcProduct, srcVersion);
		if (virtualDevice == null)
		{
			return MigrationLoadOutcome.Error(TM_Text.Error, TM_Text.LoadError);
		}
		ConfigCache virtualSnapshot = new DeviceConfigurator(virtualDevice).SnapshotConfigCache();
		progress.Report(new MigrationLoadProgress(3, 4, TM_Text.MigrationPhaseMatching));
		MigrationPlan plan = new MigrationPlanBuilder(new MigrationPolicy(), new ReflectionConfigMatcher(), new PortMapper()).Build(srcProduct, srcVersion, dstProduct, dstVersion);
		progress.Report(new MigrationLoadProgress(4, 4, TM_Text.MigrationPhaseMigrating));
		MigrationResult result = new MigrationExecutor().ExecuteSameProduct(plan, srcCache, liveBaselineSnapshot, virtualSnapshot);
		if (!result.Success)
		{
			return MigrationLoadOutcome.Error(TM_Text.Error, TM_Text.LoadError);
		}
		bool hasSchemaMismatch = false;
		// The schema comparison runs only when product and version are both identical. When the
		// comparison with the destination's virtual device reports foreign sections, the outcome
		// is marked as a schema mismatch and the section differences are merged into the report.
		if (srcProduct == dstProduct && srcVersion == dstVersion)
		{
			DeviceIxneren virtualDevice2 = DeviceIxneren.GetVirtualDevice(dstProduct, dstVersion);
			if (virtualDevice2 != null)
			{
				ConfigSchemaCompatibility configSchemaCompatibility = ConfigSchemaCompatibility.Compare(srcCache, virtualDevice2.GetConfigs());
				if (configSchemaCompatibility.HasForeignSections)
				{
					hasSchemaMismatch = true;
					result = MergeSchemaMismatch(result, configSchemaCompatibility);
				}
			}
		}
		Log.Logger?.Information("Config same-product load {Src} v{SrcVer} -> v{DstVer}: {Migrated} migrated, {Critical} critical, {Warnings} warnings, {Info} info", srcProduct, srcVersion, dstVersion, result.Report.MigratedCount, result.Report.CriticalCount, result.Report.WarningCount, result.Report.InfoCount);
		// Serial and MAC are taken from both the file and the live baseline, so the report can
		// show both identities side by side.
		return MigrationLoadOutcome.Migrated(result, dev_ConfigIxneren, srcProduct, srcVersion, dstProduct, dstVersion, ExtractSerialFromCache(srcCache), ExtractMacFromCache(srcCache), ExtractSerialFromCache(liveBaselineSnapshot), ExtractMacFromCache(liveBaselineSnapshot), ShouldShowFullReport(result), hasSchemaMismatch);
	}

	/// <summary>
	/// True when there is any critical or warning entry. With 0 critical and 2 warnings the full
	/// report is shown; with 0 of each, only the success view is shown.
	/// </summary>
	private static bool ShouldShowFullReport(MigrationResult result)
	{
		if (result.Report.CriticalCount <= 0)
		{
			return result.Report.WarningCount > 0;
		}
		return true;
	}

	private void RunCrossProductMigration(string fileName, ConfigCache srcCache, ProductIxneren srcProduct, int srcVersion, Cfg_DeviceIxneren dst)
	{
		Cfg_Device devModel = VM.Dev;
		ProductIxneren dstProduct = dst.IxnerenProduct;
		int dstVersion = dst.IxnerenVersion;
		RunMigrationWithProgress(fileName, srcProduct, srcVersion, dstProduct, dstVersion, ExtractSerialFromCache(srcCache), ExtractMacFromCache(srcCache), (IProgress<MigrationLoadProgress> progress) => ComputeCrossProduct(devModel, srcCache, srcProduct, srcVersion, dstProduct, dstVersion, progress));
	}

	/// <summary>
	/// Reports three phases and uses no virtual source device. Execute works on the plan and the
	/// file cache alone, and the baseline snapshot only supplies the device serial and MAC. No
	/// schema check runs, and the full report is always requested.
	/// </summary>
	private static MigrationLoadOutcome ComputeCrossProduct(Cfg_Device devModel, ConfigCache srcCache, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion, IProgress<MigrationLoadProgress> progress)
	{
		progress.Report(new MigrationLoadProgress(1, 3, TM_Text.MigrationPhaseReadingDevice));
		Dev_ConfigIxneren dev_ConfigIxneren = (Dev_ConfigIxneren)Dev_ConfigAny.NewDevice(devModel, isFile: true);
		ConfigCache liveBaselineSnapshot = dev_ConfigIxneren.GetLiveBaselineSnapshot();
		progress.Report(new MigrationLoadProgress(2, 3, TM_Text.MigrationPhaseMatching));
		MigrationPlan plan = new MigrationPlanBuilder(new MigrationPolicy(), new ReflectionConfigMatcher(), new PortMapper()).Build(srcProduct, srcVersion, dstProduct, dstVersion);
		progress.Report(new MigrationLoadProgress(3, 3, TM_Text.MigrationPhaseMigrating));
		MigrationResult result = new MigrationExecutor().Execute(plan, srcCache);
		if (!result.Success)
		{
			return MigrationLoadOutcome.Error(TM_Text.Error, TM_Text.LoadError);
		}
		Log.Logger?.Information("Config migration {Src} v{SrcVer} -> {Dst} v{DstVer}: {Migrated} migrated, {Critical} critical, {Warnings} warnings, {Info} info", srcProduct, srcVersion, dstProduct, dstVersion, result.Report.MigratedCount, result.Report.CriticalCount, result.Report.WarningCount, result.Report.InfoCount);
		return MigrationLoadOutcome.Migrated(result, dev_ConfigIxneren, srcProduct, srcVersion, dstProduct, dstVersion, ExtractSerialFromCache(srcCache), ExtractMacFromCache(srcCache), ExtractSerialFromCache(liveBaselineSnapshot), ExtractMacFromCache(liveBaselineSnapshot), showFullReport: true, hasSchemaMismatch: false);
	}

	/// <summary>
	/// The compute delegate is handed to the form before ShowDialog, which blocks until the form
	/// closes. The form's Outcome, which may be null, then decides what is shown and loaded.
	/// </summary>
	private void RunMigrationWithProgress(string fileName, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion, string fileSerial, string fileMac, Func<IProgress<MigrationLoadProgress>, MigrationLoadOutcome> compute)
	{
		Form_MigrationProgress form_MigrationProgress = new Form_MigrationProgress();
		form_MigrationProgress.Owner = Application.Current.MainWindow;
		form_MigrationProgress.InitInfo(System.IO.Path.GetFileName(fileName), srcProduct, srcVersion, dstProduct, dstVersion, fileSerial, fileMac);
		form_MigrationProgress.RunCompute(compute);
		form_MigrationProgress.ShowDialog();
		PresentMigrationOutcome(form_MigrationProgress.Outcome);
	}

	/// <summary>
	/// A null outcome does nothing, and an error outcome shows its message. Otherwise the report
	/// opens in incompatible, full or success mode, and a schema mismatch takes precedence over the
	/// full report. The migrated cache is loaded only when the report's x_VM.IsClosed is true after
	/// the dialog returns.
	/// </summary>
	private void PresentMigrationOutcome(MigrationLoadOutcome? outcome)
	{
		if (outcome == null)
		{
			return;
		}
		if (outcome.Kind == MigrationLoadOutcomeKind.Error)
		{
			WPFMessageBox.Show(Application.Current.MainWindow, outcome.ErrorText, outcome.ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
			return;
		}
		Form_MigrationReport form_MigrationReport = new Form_MigrationReport();
		form_MigrationReport.Owner = Application.Current.MainWindow;
		form_MigrationReport.SetIdentity(outcome.FileSerial, outcome.FileMac, outcome.DeviceSerial, outcome.DeviceMac);
		if (outcome.HasSchemaMismatch)
		{
			form_MigrationReport.LoadIncompatible(outcome.Result, outcome.SourceProduct, outcome.SourceVersion, outcome.DestProduct, outcome.DestVersion, TM_Text.MigrationIncompatibleReason);
		}
		else if (outcome.ShowFullReport)
		{
			form_MigrationReport.LoadReport(outcome.Result, outcome.SourceProduct, outcome.SourceVersion, outcome.DestProduct, outcome.DestVersion);
		}
		else
		{
			form_MigrationReport.LoadSuccess(outcome.Result, outcome.SourceProduct, outcome.SourceVersion, outcome.DestProduct, outcome.DestVersion);
		}
		form_MigrationReport.ShowDialog();
		if (!form_MigrationReport.x_VM.IsClosed)
		{
			return;
		}
		// The migrated cache goes into the file-mode device built during compute. The tree is then
		// read from that device once any residual errors are accepted.
		BaseError[] errs = outcome.Dev.TryLoadMigratedCache(outcome.Result.MigratedCache);
		ShowResidualErrorsAndRead(outcome.Dev, errs);
	}

	private void ShowBlockedReport(LoadClassification classification, ProductIxneren srcProduct, int srcVersion, Cfg_DeviceIxneren dst)
	{
		// A null or empty BlockReason falls back to the product-type text. Nothing is loaded on
		// this path.
		string blockedReason = (string.IsNullOrEmpty(classification.BlockReason) ? TM_Text.ProductTypeNotEqual : classification.BlockReason);
		Form_MigrationReport form_MigrationReport = new Form_MigrationReport();
		form_MigrationReport.Owner = Application.Current.MainWindow;
		form_MigrationReport.LoadBlocked(srcProduct, srcVersion, dst.IxnerenProduct, dst.IxnerenVersion, blockedReason);
		form_MigrationReport.ShowDialog();
	}

	/// <summary>
	/// Unexpected sections become warnings and missing sections become info entries. Both are
	/// placed before the existing entries, and the new result keeps the original success flag and
	/// migrated cache. With 1 unexpected section, 2 missing sections and 5 existing entries, the
	/// report holds 8 entries with the warning first. ShouldShowFullReport later runs on this
	/// merged result, so one unexpected section is enough to request the full report.
	/// </summary>
	private static MigrationResult MergeSchemaMismatch(MigrationResult result, ConfigSchemaCompatibility compat)
	{
		List<MigrationReportEntry> list = new List<MigrationReportEntry>();
		foreach (string unexpectedSection in compat.UnexpectedSections)
		{
			MigrationReportEntry entry = MigrationReportEntry.Warning(unexpectedSection, (string)null, TM_Text.MigrationDetailConfigNotAvailable);
			entry.ConfigDisplayName = unexpectedSection;
			list.Add(entry);
		}
		foreach (string missingSection in compat.MissingSections)
		{
			MigrationReportEntry entry = MigrationReportEntry.Info(missingSection, (string)null, TM_Text.MigrationDetailSectionMissing);
			entry.ConfigDisplayName = missingSection;
			list.Add(entry);
		}
		list.AddRange(result.Report.Entries);
		return new MigrationResult(result.Success, result.MigratedCache, new MigrationReport(list));
	}

	private static ProductIxneren ExtractProductFromCache(ConfigCache cache)
	{
		// Sections are visited in the cache's enumeration order, and only those whose key starts
		// with BasicIxnerenConfig are checked. The first Product value that is a ProductIxneren
		// wins.
		foreach (KeyValuePair<string, List<KeyValuePair<string, object?>>> item in cache)
		{
			if (!item.Key.StartsWith("BasicIxnerenConfig"))
			{
				continue;
			}
			KeyValuePair<string, object> keyValuePair = cache[item.Key].FirstOrDefault((KeyValuePair<string, object> p) => p.Key == "Product");
			if (keyValuePair.Key != null && keyValuePair.Value is ProductIxneren result)
			{
				return result;
			}
		}
		// When no BasicIxnerenConfig section holds a Product, the enum default 0 is returned, and
		// the classifier decides what that means.
		return (ProductIxneren)0;
	}

	private static string ExtractSerialFromCache(ConfigCache cache)
	{
		return ExtractBasicStringProperty(cache, "Serial");
	}

	private static string ExtractMacFromCache(ConfigCache cache)
	{
		return ExtractBasicStringProperty(cache, "MacAddr");
	}

	/// <summary>
	/// Same scan over the BasicIxnerenConfig sections. The first non-null value of the property is
	/// returned as text, or null when no section has one.
	/// </summary>
	private static string ExtractBasicStringProperty(ConfigCache cache, string propName)
	{
		foreach (KeyValuePair<string, List<KeyValuePair<string, object?>>> item in cache)
		{
			if (!item.Key.StartsWith("BasicIxnerenConfig"))
			{
				continue;
			}
			KeyValuePair<string, object> keyValuePair = cache[item.Key].FirstOrDefault((KeyValuePair<string, object> p) => p.Key == propName);
			if (keyValuePair.Key != null && keyValuePair.Value != null)
			{
				return keyValuePair.Value.ToString();
			}
		}
		return null;
	}

	/// <summary>
	/// Within each BasicIxnerenConfig section, an int Version wins. Failing that, the part of
	/// Revision before the first dot is parsed, so "7.12.3" gives 7, while "abc.1" fails and the
	/// scan moves to the next section. A later section's Version is checked only after the earlier
	/// section's Revision. With no usable value, 0 is returned.
	/// </summary>
	private static int ExtractVersionFromCache(ConfigCache cache)
	{
		foreach (KeyValuePair<string, List<KeyValuePair<string, object?>>> item in cache)
		{
			if (!item.Key.StartsWith("BasicIxnerenConfig"))
			{
				continue;
			}
			List<KeyValuePair<string, object>> list = cache[item.Key];
			KeyValuePair<string, object?> versionEntry = list.FirstOrDefault((KeyValuePair<string, object?> p) => p.Key == "Version");
			if (versionEntry.Key != null && versionEntry.Value is int version)
			{
				return version;
			}
			KeyValuePair<string, object?> revisionEntry = list.FirstOrDefault((KeyValuePair<string, object?> p) => p.Key == "Revision");
			if (revisionEntry.Key != null && revisionEntry.Value is string value && !string.IsNullOrEmpty(value))
			{
				string[] array = value.Split('.');
				if (array.Length != 0 && int.TryParse(array[0], out var revisionMajor))
				{
					return revisionMajor;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Ignored while an operation runs. As with loading, only Cfg_DeviceIxneren and Cfg_DeviceMios
	/// devices get a dialog, prefilled with the serial, and only .sim4 is offered. Any failure
	/// shows a plain error message.
	/// </summary>
	public void saveas_Click(object sender, RoutedEventArgs e)
	{
		if (!VM.IsOperationEnabled)
		{
			return;
		}
		System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
		if (VM.Dev is Cfg_DeviceIxneren)
		{
			saveFileDialog.FileName = (VM.Dev as Cfg_DeviceIxneren).Serial;
		}
		else if (VM.Dev is Cfg_DeviceMios)
		{
			saveFileDialog.FileName = (VM.Dev as Cfg_DeviceMios).Serial;
		}
		else
		{
			return;
		}
		saveFileDialog.DefaultExt = "sim4";
		saveFileDialog.Filter = string.Format("Simuland.v4 files (*.sim4)|*.sim4");
		if (saveFileDialog.ShowDialog(C_OldWindow.GetIWin32Window(this)) != System.Windows.Forms.DialogResult.OK)
		{
			return;
		}
		try
		{
			if (VM.Dev is Cfg_DeviceIxnerenObretoGama)
			{
				Dev_Config.SaveFile(saveFileDialog.FileName, VM, VM.MyRoot);
				return;
			}
			// The tree is written into a separate device instance created in file mode, so
			// saving to a file leaves the shared Dev_Config untouched.
			Dev_ConfigAny dev_ConfigAny = Dev_ConfigAny.NewDevice(VM.Dev, isFile: true);
			dev_ConfigAny.Write(x_VM);
			dev_ConfigAny.SaveFile(saveFileDialog.FileName);
		}
		catch
		{
			WPFMessageBox.Show("error during saving");
		}
	}

	/// <summary>
	/// Repeated change events for the same container are skipped. A group with no items of its own
	/// is expanded when selected, and focus returns to the tree.
	/// </summary>
	private void x_Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	{
		if (VM.SelectedGroup != null && !(lastsel == x_Tree.SelectedContainer))
		{
			lastsel = x_Tree.SelectedContainer;
			if (VM.SelectedGroup.Items.Count() == 0)
			{
				x_Tree.SelectedContainer.IsExpanded = true;
			}
			x_Tree.Focus();
		}
	}

	/// <summary>
	/// THopWrite captures this at the start of each write and passes it to OnWriteSuccess.
	/// </summary>
	public Cfg_Device ConfigDev => VM.Dev;

	public void FocusMe()
	{
		x_Tree.Focus();
	}

	private void x_Tree_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
	{
		// Uses up the flag set by the preview button-down handler, so each press inside the tree
		// lets one release through.
		if (!_allowSelecting)
		{
			e.Handled = true;
		}
		_allowSelecting = false;
	}

	private void x_Tree_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	{
		_allowSelecting = true;
	}

	private void x_Tree_MouseLeave(object sender, MouseEventArgs e)
	{
		_allowSelecting = false;
	}

	/// <summary>
	/// Null when VM or VM.Dev is null. Reads, writes, the Dot1x buttons, Save and upload use this
	/// shared instance. LoadDirect, saveas_Click for most devices and the Mios, SNTP and licence
	/// buttons build their own instance with Dev_ConfigAny.NewDevice.
	/// </summary>
	public Dev_ConfigAny? Dev_Config
	{
		get
		{
			if (_dev_Config == null)
			{
				if (VM != null && VM.Dev != null)
				{
					return VM.DevAny;
				}
				return null;
			}
			return _dev_Config;
		}
		set
		{
			VM.DevAny = value;
		}
	}

	/// <summary>
	/// A Visible parameter turns ShowKeys on, and anything else turns it off. If VM.DevAny is not
	/// available yet, the command is held back: the handler subscribes to VM.PropertyChanged and
	/// stores the sender and args. RefreshShowConfigKeys replays them once DevAny changes, and the
	/// subscription is then removed. The catch holds the command back the same way if DevAny is
	/// still null.
	/// </summary>
	private void CommandBindingShowConfigKeys_Executed(object sender, ExecutedRoutedEventArgs e)
	{
		try
		{
			if (VM.DevAny != null)
			{
				if (e.Parameter is Visibility && (Visibility)e.Parameter == Visibility.Visible)
				{
					VM.DevAny.ShowKeys = true;
				}
				else
				{
					VM.DevAny.ShowKeys = false;
				}
				// Removing a handler that was never added leaves the event unchanged, so this line
				// does nothing on the direct path.
				VM.PropertyChanged -= RefreshShowConfigKeys;
				_commandBindingShowConfigKeys_sender = null;
				_commandBindingShowConfigKeys_e = null;
			}
			else
			{
				VM.PropertyChanged += RefreshShowConfigKeys;
				_commandBindingShowConfigKeys_sender = sender;
				_commandBindingShowConfigKeys_e = e;
			}
		}
		catch
		{
			if (VM.DevAny == null)
			{
				VM.PropertyChanged += RefreshShowConfigKeys;
				_commandBindingShowConfigKeys_sender = sender;
				_commandBindingShowConfigKeys_e = e;
			}
		}
	}

	private void RefreshShowConfigKeys(object sender, PropertyChangedEventArgs e)
	{
		// Only a DevAny change replays the held command; other property changes are ignored.
		if (e.PropertyName == "DevAny")
		{
			CommandBindingShowConfigKeys_Executed(_commandBindingShowConfigKeys_sender, _commandBindingShowConfigKeys_e);
		}
	}

	/// <summary>
	/// sender and e are not used, which is why upload_Click can call this with nulls. When the base
	/// backup selection is a BackupItemInfo, its firmware version is passed to the backup device.
	/// The base and displayed selections are then loaded, the result is filled into VM, and the
	/// IsChanged and IsNull passes run over MyRoot.
	/// </summary>
	private void BackupApplyButton_Click(object sender, RoutedEventArgs e)
	{
		Form_ProcessScreen.ShowDialog();
		Dev_BackupConfigIxneren dev_BackupConfigIxneren;
		if (base_backup.SelectedItem is BackupItemInfo backupItemInfo)
		{
			dev_BackupConfigIxneren = new Dev_BackupConfigIxneren((Cfg_DeviceIxneren)VM.Dev, backupItemInfo.FirmwareVersion);
		}
		else
		{
			dev_BackupConfigIxneren = new Dev_BackupConfigIxneren((Cfg_DeviceIxneren)VM.Dev);
		}
		dev_BackupConfigIxneren.CreateDcDownload(base_backup.SelectedItem);
		dev_BackupConfigIxneren.CreateDc(displayed_backup.SelectedItem);
		((Dev_ConfigAny)dev_BackupConfigIxneren).FillRoot(VM);
		VM_Val_Group.FixAllIsChanged(VM.MyRoot);
		VM_Val_Group.FixAllIsNull(VM.MyRoot);
		Form_ProcessScreen.CustomWindowClose();
	}

	private void upload_Click(object sender, RoutedEventArgs e)
	{
		// GetTempFileName creates an empty temp file. When no config file exists, the name is
		// cleared, so the File.Exists check below is false and nothing is restored.
		string text = System.IO.Path.GetTempFileName();
		if (System.IO.File.Exists(VM.Dev.ConfigFilenameFull))
		{
			System.IO.File.Copy(VM.Dev.ConfigFilenameFull, text, overwrite: true);
		}
		else
		{
			text = string.Empty;
		}
		// The tree is written into the shared Dev_Config and saved over the config file before the
		// upload handlers run. The write time is taken right after saving so it can be compared
		// with the time after the event.
		this.Dev_Config.Write(x_VM);
		this.Dev_Config.SaveFile(VM.Dev.ConfigFilenameFull);
		DateTime lastWriteTime = System.IO.File.GetLastWriteTime(VM.Dev.ConfigFilenameFull);
		OnUploadClick(sender, new DeviceEventArgs
		{
			Device = VM.Dev
		});
		// An unchanged write time means the upload did not replace the file, so the previous
		// content is put back and reloaded. A changed time reapplies the backup view on a backup
		// tab unless both backups are selected.
		if (lastWriteTime.Equals(System.IO.File.GetLastWriteTime(VM.Dev.ConfigFilenameFull)))
		{
			if (System.IO.File.Exists(text))
			{
				System.IO.File.Copy(text, VM.Dev.ConfigFilenameFull, overwrite: true);
				System.IO.File.Delete(text);
				this.Dev_Config.LoadFile(VM.Dev.ConfigFilenameFull);
			}
		}
		else if (VM.IsBackup && (!(base_backup.SelectedItem is BackupItemInfo) || !(displayed_backup.SelectedItem is BackupItemInfo)))
		{
			BackupApplyButton_Click(null, null);
		}
	}

	/// <summary>
	/// Clears VM.IsOperationEnabled, waits 100 ms and posts the rest back to the UI context
	/// captured at the click. Commands.SyncBootRunningConfig reports its result through
	/// ConfigSyncSuccess. On success the copy is also checked with BlockCopyRunningToBootIfBusy and
	/// the sync state is refreshed, and a false result shows the same error. The gate is reopened
	/// at the end of the posted callback.
	/// </summary>
	private void CopyRunningToBoot_ButtonClick(object sender, RoutedEventArgs e)
	{
		if (VM.IsOperationEnabled)
		{
			VM.IsOperationEnabled = false;
			// The continuation is given no scheduler, so this captured context is what brings the
			// posted work back to the UI thread.
			SynchronizationContext uiCtx = SynchronizationContext.Current;
			TaskExt.Delay(100).ContinueWith((Action<Task>)delegate
			{
				uiCtx.Post((System.Threading.SendOrPostCallback)delegate
				{
					Form_ProcessScreen.ShowDialog();
					Commands.SyncBootRunningConfig.Execute(VM.Dev, this);
					if (!ConfigSyncSuccess)
					{
						Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
						Dispatcher.Invoke((Action)delegate
						{
							WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ConfigSync_DeviceConfigSyncErrorMsg, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
						});
					}
					else
					{
						bool flag = VM.Dev.BlockCopyRunningToBootIfBusy(doConnect: true);
						Task_RunningBootSync.CheckSync(VM.Dev);
						if (!flag)
						{
							Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
							Dispatcher.Invoke((Action)delegate
							{
								WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ConfigSync_DeviceConfigSyncErrorMsg, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
							});
						}
						Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
					}
					ConfigSyncSuccess = false;
					VM.IsOperationEnabled = true;
				}, (object)null);
			});
		}
	}

	/// <summary>
	/// The USB variant copies with CopyRunningConfigToBoot and doConnect false instead of the sync
	/// command and ConfigSyncSuccess, and it refreshes the sync state with CheckSyncUSB.
	/// </summary>
	private void CopyRunningToBootUSB_ButtonClick(object sender, RoutedEventArgs e)
	{
		if (VM.IsOperationEnabled)
		{
			VM.IsOperationEnabled = false;
			SynchronizationContext uiCtx = SynchronizationContext.Current;
			TaskExt.Delay(100).ContinueWith((Action<Task>)delegate
			{
				uiCtx.Post((System.Threading.SendOrPostCallback)delegate
				{
					Form_ProcessScreen.ShowDialog();
					if (!VM.Dev.CopyRunningConfigToBoot(doConnect: false))
					{
						Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
						Dispatcher.Invoke((Action)delegate
						{
							WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ConfigSync_DeviceConfigSyncErrorMsg, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
						});
					}
					else
					{
						bool flag = VM.Dev.BlockCopyRunningToBootIfBusy(doConnect: false);
						Task_RunningBootSync.CheckSyncUSB(VM.Dev);
						if (!flag)
						{
							Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
							Dispatcher.Invoke((Action)delegate
							{
								WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.ConfigSync_DeviceConfigSyncErrorMsg, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
							});
						}
						Form_ProcessScreen.CustomWindowCloseProcessDispatcher();
					}
					VM.IsOperationEnabled = true;
				}, (object)null);
			});
		}
	}

	private void SetDelayedRebootTime_ButtonClick(object sender, RoutedEventArgs e)
	{
		if (VM.IsOperationEnabled)
		{
			Form_DeviceSetDelayReboot form_DeviceSetDelayReboot = new Form_DeviceSetDelayReboot(VM);
			form_DeviceSetDelayReboot.ShowDialog();
		}
	}

	/// <summary>
	/// Any IsChanged notification marks the control modified, then clears the mark again when the
	/// device has no local modifications and the root is not changed. A notification that arrives
	/// while the root's IsChanged is false and the device has no local modifications therefore
	/// leaves IsModified false.
	/// </summary>
	private void MyRoot_PropChanged_Handler(object? sender, PropertyChangedEventArgs e)
	{
		if (string.Equals(e.PropertyName, "IsChanged"))
		{
			IsModified = true;
			if (!VM.Dev.IsLocalConfigModified && !VM.MyRoot!.IsChanged)
			{
				IsModified = false;
			}
		}
	}

	/// <summary>
	/// Passes six device property names on to VM.RefreshVMProp under the same name; any other
	/// property change is ignored.
	/// </summary>
	private void Device_PropChanged_Handler(object? sender, PropertyChangedEventArgs e)
	{
		if (string.Equals(e.PropertyName, "IsBootRunningInSync"))
		{
			VM.RefreshVMProp("IsBootRunningInSync");
		}
		else if (string.Equals(e.PropertyName, "DoRebootAfterSecs"))
		{
			VM.RefreshVMProp("DoRebootAfterSecs");
		}
		else if (string.Equals(e.PropertyName, "WillRebootInSecs"))
		{
			VM.RefreshVMProp("WillRebootInSecs");
		}
		else if (string.Equals(e.PropertyName, "LastRebootInSecsReadValue"))
		{
			VM.RefreshVMProp("LastRebootInSecsReadValue");
		}
		else if (string.Equals(e.PropertyName, "IsDelayedRebootPending"))
		{
			VM.RefreshVMProp("IsDelayedRebootPending");
		}
		else if (string.Equals(e.PropertyName, "StartRebootBeforeEachWrite"))
		{
			VM.RefreshVMProp("StartRebootBeforeEachWrite");
		}
	}

	private void DeviceConfig_View_Loaded(object sender, RoutedEventArgs e)
	{
		if (!_isOpened)
		{
			VM.MyRoot!.PropertyChanged += MyRoot_PropChanged_Handler;
			if (!(VM.Dev == null))
			{
				VM.Dev.PropertyChanged += Device_PropChanged_Handler;
				_isOpened = true;
			}
		}
	}

	/// <summary>
	/// Handlers are detached only once IsClosed is set. An unload while the control is still open
	/// keeps them, and _isOpened stops the device handler from being added again on the next
	/// Loaded.
	/// </summary>
	private void DeviceConfig_View_Unloaded(object sender, RoutedEventArgs e)
	{
		if (IsClosed)
		{
			VM.MyRoot!.PropertyChanged -= MyRoot_PropChanged_Handler;
			VM.Dev.PropertyChanged -= Device_PropChanged_Handler;
		}
	}

	/// <summary>
	/// GetInvocationList returns an array, so removing delegates inside the loop does not change
	/// what is iterated. With no subscribers, the empty array makes the loop do nothing.
	/// </summary>
	public void UnsubscribeAll()
	{
		foreach (var @delegate in UploadClick?.GetInvocationList() ?? Array.Empty<Delegate>())
			UploadClick -= (UploadClickEventHandler)@delegate;
		foreach (var @delegate in OnWriteSuccess?.GetInvocationList() ?? Array.Empty<Delegate>())
			OnWriteSuccess -= (Action<Cfg_Device>)@delegate;
	}

	/// <summary>
	/// Builds an item container style based on the tree's existing TreeViewItemAdv style. It binds
	/// IsEditable to GroupTextIsEditable and Visibility to Visibility on each item's data context,
	/// and it hooks item_AfterItemEdit. FindResource throws when there is no base style; the catch
	/// then breaks into an attached debugger and otherwise leaves the tree's style unchanged.
	/// </summary>
	private void UpdateItemContainerStyle()
	{
		try
		{
			Style style = (Style)((FrameworkElement)x_Tree).FindResource(typeof(TreeViewItemAdv));
			Style val = new Style(typeof(TreeViewItemAdv), style);
			val.Setters.Add(new Setter(TreeViewItemAdv.IsEditableProperty, new Binding("GroupTextIsEditable")));
			val.Setters.Add(new Setter(UIElement.VisibilityProperty, new Binding("Visibility")));
			val.Setters.Add(new EventSetter(TreeViewItemAdv.AfterItemEditEvent, new EditModeChangeHandler(item_AfterItemEdit)));
			((ItemsControl)x_Tree).ItemContainerStyle = val;
		}
		catch (Exception)
		{
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}
		}
	}

	private void EditItem_MenuItem_Click(object sender, RoutedEventArgs e)
	{
		EditItemCommand.Execute();
	}

	private void CopyKey_MenuItem_Click(object sender, RoutedEventArgs e)
	{
		CopyKeyItemCommand.Execute();
	}
}
