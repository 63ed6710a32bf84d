/*
 * Tracks the controls shown as tabs or panes in a Syncfusion DockingManager, each keyed by an
 * identifier and a TabControls type, and opens, hides, closes and renames them. New controls enter
 * through OpenControlNoFocus, which adds them to the dock's children and to the tracking list and
 * hooks their Loaded and Unloaded events. A matching identifier and type reopens the tracked
 * control through OpenTab instead of adding a second one. Closing first lets controls implementing
 * I_Close close or save, and removes them only when that succeeds. Dock state changes are copied
 * into the tracking entry, so a reopened control gets back its last state.
 */
namespace IXNEREN.Simuland4
{
	using IXNEREN.Controls;
	using IXNEREN.Share;
	using IXNEREN.Translates;
	using Syncfusion.Windows.Tools.Controls;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using IXNEREN.Simuland4.Class.Managers;
	using MessageBox = IXNEREN.Share.MessageBox;

	public class TabControlDockingManager
	{
		/// <summary>
		/// Raised from control_Unloaded for every unloaded control that was opened here, whether or
		/// not its entry was dropped.
		/// </summary>
		public event RoutedEventHandler TabUnloaded;
		/// <summary>
		/// Forwarded with the DockingManager as sender, after keyboard focus has been moved to the
		/// new active window.
		/// </summary>
		public event PropertyChangedCallback ActiveWindowChanged;

		private readonly DockingManager _dock;
		private readonly DocumentContainer _doc;

		/// <summary>
		/// Holds one TabControlInfo per opened control. Single and SingleOrDefault throw if two
		/// entries share an identifier and type, or share a control.
		/// </summary>
		private readonly List<TabControlInfo> _controls = new List<TabControlInfo>();

		//--------------------------------------------------
		public TabControlDockingManager(DockingManager dock)
		{
			this._dock = dock;
			// The cast assumes DocContainer is a DocumentContainer and throws otherwise. New
			// document tabs go to the end, and each tab gets its own close button.
			this._doc = (DocumentContainer) this._dock.DocContainer;
			this._doc.AddTabDocumentAtLast = true;
			this._doc.TDICloseButtonType = CloseButtonType.Individual;
			this._dock.DockStateChanged += this._dock_DockStateChanged;
			this._dock.ActiveWindowChanged += this._dock_ActiveWindowChanged;
		}

		private void _dock_ActiveWindowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			FocusManager.SetFocusedElement(Application.Current.MainWindow, this._dock.ActiveWindow);
			this.ActiveWindowChanged?.Invoke(this._dock, e);
		}

		//--------------------------------------------------
		public bool OpenControl(FrameworkElement control)
		{
			if (control == null)
			{
				return false;
			}

			// This is the same attached-property setup as in OpenControlNoFocus: no floating,
			// collapsed default menu items and no tab-group menu entries.
			DockingManager.SetCanFloat(control, false);
			DockingManager.SetCollapseDefaultContextMenuItemsInDock(control, true);
			DockingManager.SetCollapseDefaultContextMenuItemsInDocumentTab(control, true);
			DockingManager.SetCollapseDefaultContextMenuItemsInFloat(control, true);
			DockingManager.SetShowDockableMenuItem(control, false);
			DockingManager.SetShowHorizontalTabGroupMenuItem(control, false);
			DockingManager.SetShowMovetoNextTabGroupMenuItem(control, false);
			DockingManager.SetShowMovetoPreviousTabGroupMenuItem(control, false);
			DockingManager.SetShowVerticalTabGroupMenuItem(control, false);

			// Only a control that is already tracked can be reopened here. For an unknown control
			// SingleOrDefault gives null, OpenTab returns null, and the method returns false
			// without adding anything.
			var info = this.SingleOrDefault(control);
			var e = this.OpenTab(info);
			if (e == null)
			{
				return false;
			}

			this._dock.SelectItem(e);

			return true;
		}

		public FrameworkElement OpenControl(FrameworkElement control, object ident, TabControls type, string title)
		{
			// Document is the default state, so the control opens as a document tab.
			return this.OpenControl(control, ident, type, title, DockState.Document);
		}

		public FrameworkElement OpenControl(FrameworkElement control, object ident, TabControls type, string title, DockState dockState)
		{
			var e = this.OpenControlNoFocus(control, ident, type, title, dockState);
			this._dock.SelectItem(e);
			return e;
		}

		public FrameworkElement OpenControlNoFocus(FrameworkElement control, object ident, TabControls type, string title, DockState dockState)
		{
			if (control == null)
			{
				return null;
			}

			control.Visibility = Visibility.Visible;

			DockingManager.SetCanFloat(control, false);
			DockingManager.SetCollapseDefaultContextMenuItemsInDock(control, true);
			DockingManager.SetCollapseDefaultContextMenuItemsInDocumentTab(control, true);
			DockingManager.SetCollapseDefaultContextMenuItemsInFloat(control, true);
			DockingManager.SetShowDockableMenuItem(control, false);
			DockingManager.SetShowHorizontalTabGroupMenuItem(control, false);
			DockingManager.SetShowMovetoNextTabGroupMenuItem(control, false);
			DockingManager.SetShowMovetoPreviousTabGroupMenuItem(control, false);
			DockingManager.SetShowVerticalTabGroupMenuItem(control, false);

			// When an entry with this identifier and type exists, the passed control is not added.
			// The tracked one is reopened and returned instead, so callers must use the return
			// value.
			if (Exists(ident, type))
			{
				var val = Single(ident, type);
				return this.OpenTab(val);
			}

			// This is paired with the CustomWindowClose call in control_Loaded, which runs once
			// the new control has loaded.
			Form_ProcessScreen.ShowDialog();

			//Tabs zum Schließen freigeben
			DockingManager.SetCanClose(control, true);
			DockingManager.SetState(control, dockState);
			if (title != null)
			{
				DockingManager.SetHeader(control, title);
			}

			// If the dock holds a Con_DeviceList, the new control goes in at index 0; otherwise it
			// is appended. SingleOrDefault throws if more than one Con_DeviceList is present.
			if (this._dock.Children.OfType<Con_DeviceList>().SingleOrDefault() == null)
			{
				this._dock.Children.Add(control);
			}
			else
			{
				this._dock.Children.Insert(0, control);
			}

			this._controls.Add(new TabControlInfo(control, ident, type, title) { DockState = dockState });
			// The handlers are attached only here, once per new entry, and never on reopen.
			control.Unloaded += this.control_Unloaded;
			control.Loaded += this.control_Loaded;

			return control;
		}

		private void AddPluginInterfaces(FrameworkElement control)
		{
		}

		private FrameworkElement OpenTab(TabControlInfo controlInfo)
		{
			if (controlInfo == null)
			{
				return null;
			}

			// Bereits angezeigt?
			if (this._dock.ActiveWindow != null && this._dock.ActiveWindow.Equals(controlInfo.Control))
			{
				return this._dock.ActiveWindow;
			}

			// HideControl collapses hidden controls, so they are made visible again here.
			if (controlInfo.Control.Visibility != Visibility.Visible)
			{
				Form_ProcessScreen.ShowDialog();
				controlInfo.Control.Visibility = Visibility.Visible;
			}

			// At beginning with DocumentTabOrderIndex goes over state, close and hide
			DockingManager.SetDocumentTabOrderIndex(controlInfo.Control, this._dock.Children.Count);
			// The state stored in the entry is kept up to date by _dock_DockStateChanged, so the
			// control returns as Document, Dock or whatever it last was.
			DockingManager.SetState(controlInfo.Control, controlInfo.DockState);
			return controlInfo.Control;
		}

		//--------------------------------------------------
		/// <returns>True if closed</returns>
		public bool CloseControl(FrameworkElement control, bool force = false, bool save = false)
		{
			// Starts as true, so a control that is not a saveable I_Close is always removed.
			var result = true;
			
			{
				// Aktiven Tab merken
				var activeControl = this.GetActiveControl();

				if (control is I_Close && ((I_Close)control).IsSaveable)
				{
					try
					{
						if (force)
						{
							// force skips the modified check. An unmodified control is closed with
							// save false, whatever the caller passed.
							result = ((I_Close)control).CloseForced();
						}
						else if (((I_Close)control).IsModified)
						{
							result = ((I_Close)control).Close(save);
						}
						else
						{
							result = ((I_Close)control).Close(false);
						}
					}
					catch (Exception)
					{
						// A failure while saving does not count as closed, so the tab stays open
						// after the error message.
						result = false;
						MessageBox.WPFMessageBox.Show(TM_Text.SaveError, TM_Text.Error, MessageBox.MessageBoxButton.OK, MessageBoxImage.Error);
					}
				}

				if (!result)
				{
					return result;
				}

				try
				{
					// A NullReferenceException during removal is swallowed, and the entry is still
					// dropped from the list.
					this._dock.Children.Remove(control);
				}
				catch (NullReferenceException)
				{ }

				// If the control was never tracked, SingleOrDefault gives null and Remove does
				// nothing.
				this._controls.Remove(this.SingleOrDefault(control));

				// Alten Dokument Tab wieder auswählen
				if (activeControl is FrameworkElement && !Equals(activeControl, control))
				{
					// Selection is restored only if another control was active.
					this._dock.SelectItem(activeControl);
				}
			}

			return result;
		}

		public bool CloseControls(FrameworkElement[] controls)
		{
			var result = true;
			// Saveable, modified I_Close controls need a prompt; all others are closed directly.
			// If any prompted control reports CanClose as false, nothing is closed and false is
			// returned.
			var controlsWith_I_Close = controls.OfType<I_Close>().Where(x => x.IsSaveable && x.IsModified).ToList();
			if (controlsWith_I_Close.Any(x => !x.CanClose))
			{
				MessageBox.WPFMessageBox.Show(Application.Current.MainWindow, TM_Text.WaitUntilComplete, TM_Text.Question, MessageBox.MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}
			// Con_ProjectList controls are left out of the direct pass. They are only closed here
			// if they are also saveable and modified.
			foreach (var control in controls.Except(controlsWith_I_Close.OfType<FrameworkElement>()).Except(controls.OfType<Con_ProjectList>()))
				result = CloseControl(control) && result;

			while (true)
			{
				var confirm = MessageBox.MessageBoxResult.None;
				// The pending list is handled from the front, with one prompt per control until
				// the list is empty.
				var control_I_Close = controlsWith_I_Close.FirstOrDefault();
				if (control_I_Close == null)
					return result;
				string header;
				try
				{
					// If the header is not a string, or reading it fails, the prompt shows an
					// empty header.
					header = (string) DockingManager.GetHeader((FrameworkElement) control_I_Close);
				}
				catch (Exception)
				{
					header = "";
				}
				// The process screen is closed while the question is shown and opened again
				// afterwards.
				Form_ProcessScreen.CustomWindowClose();
				// One pending control gets Yes/No/Cancel; with more, YesToAll and NoToAll are
				// offered too.
				if (controlsWith_I_Close.Count == 1)
				{
					confirm = MessageBox.WPFMessageBox.Show(TM_Text.Confirm_SaveChanges + "\n" + header, TM_Text.Form_Confirm,
						MessageBox.MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBox.MessageBoxResult.Yes);
				}
				else if (controlsWith_I_Close.Count > 1)
				{
					confirm = MessageBox.WPFMessageBox.Show(TM_Text.Confirm_SaveChanges + "\n" + header, TM_Text.Form_Confirm,
						MessageBox.MessageBoxButton.YesYesToAllNoNoToAllCancel, MessageBoxImage.Question, MessageBox.MessageBoxResult.Yes);
				}

				Form_ProcessScreen.ShowDialog();
				switch (confirm)
				{
					case MessageBox.MessageBoxResult.Yes:
						// Yes closes the front control with save true and drops it from the
						// pending list.
						result = this.CloseControl((FrameworkElement) controlsWith_I_Close.First(), false, true) && result;
						controlsWith_I_Close.RemoveAt(0);
						break;

					case MessageBox.MessageBoxResult.No:
						result = this.CloseControl((FrameworkElement) controlsWith_I_Close.First(), false, false) && result;
						controlsWith_I_Close.RemoveAt(0);
						break;

					case MessageBox.MessageBoxResult.YesToAll:
						//Finish run
						foreach (var control_s in controlsWith_I_Close)
						{
							// YesToAll saves and closes every remaining control without asking
							// further.
							result = this.CloseControl((FrameworkElement) control_s, false, true) && result;
						}
						controlsWith_I_Close.Clear();
						break;

					case MessageBox.MessageBoxResult.NoToAll:
						//Finish run
						foreach (var control_s in controlsWith_I_Close)
						{
							// NoToAll closes every remaining control without saving.
							result = this.CloseControl((FrameworkElement) control_s) && result;
						}
						controlsWith_I_Close.Clear();
						break;

					default:
						// Cancel or any other answer stops here and returns false. Controls closed
						// before this stay closed.
						Form_ProcessScreen.CustomWindowClose();
						return false;
				}
				if (!controlsWith_I_Close.Any())
					break;
			}
			Form_ProcessScreen.CustomWindowClose();
			return result;
		}

		public FrameworkElement[] GetArray(object ident, TabControls? type)
		{
			// With ident null, Where matches every entry of the type, whatever its identifier.
			return this.Where(ident, type).Select(x => x.Control).ToArray();
		}

		public void CloseControl(object ident, TabControls? type, bool force = false)
		{
			// The array is built before the loop, so CloseControl removing entries from _controls
			// does not disturb the enumeration.
			foreach (var item in this.GetArray(ident, type))
			{
				this.CloseControl(item, force);
			}
		}

		/// <returns>True if closed</returns>
		public bool CloseAllControls(TabControls type)
		{
			return CloseControls(this.Where(null, type).Select(x => x.Control).ToArray());
		}

		/// <returns>True if closed</returns>
		public bool CloseAllControls()
		{
			return this.CloseControls(this._controls.Select(x => x.Control).ToArray());
		}

		//--------------------------------------------------
		public bool HideControl(FrameworkElement control, bool save = false)
		{
			var result = true;

			// An already hidden control skips the close handling and is only collapsed and
			// deactivated.
			if (DockingManager.GetState(control) != DockState.Hidden)
			{
				if (control is I_Close && ((I_Close)control).IsSaveable)
				{
					if (((I_Close)control).IsModified)
					{
						result = ((I_Close)control).Close(save);
					}
					else
					{
						result = ((I_Close)control).Close(false);
					}
				}

				if (!result)
				{
					return result;
				}

				// CanClose is set before ExecuteClose, then the state is forced to Hidden. The
				// entry stays in _controls, so OpenTab can show the control again.
				DockingManager.SetCanClose(control, true);
				_dock.ExecuteClose(control);

				DockingManager.SetState(control, DockState.Hidden);
			}

			control.Visibility = Visibility.Collapsed;
			if (Equals(this._dock.ActiveWindow, control))
			{
				// The active window is cleared so a collapsed control does not stay active.
				this._dock.ActiveWindow = null;
			}

			return result;
		}

		public void HideControl(object ident, TabControls? type)
		{
			if (Exists(ident, type))
			{
				this.HideControl(Single(ident, type).Control);
			}
		}

		public void HideAllControls()
		{
			foreach (var control in this._controls.Select(x => x.Control))
			{
				DockingManager.SetCanClose(control, true);
				this.HideControl(control);
			}
		}

		public void HideAllControls(TabControls type)
		{
			foreach (var control in this.Where(null, type).Select(x => x.Control))
			{
				this.HideControl(control);
			}
		}

		//--------------------------------------------------
		public IEnumerable<FrameworkElement> OfType(TabControls type)
		{
			// The enumeration is lazy and yields only controls of the type that are not in the
			// Hidden state.
			foreach (var control in this.Where(null, type).Select(x => x.Control))
			{
				if (DockingManager.GetState(control) != DockState.Hidden)
				{
					yield return control;
				}
			}
		}

		//--------------------------------------------------
		public UIElement GetActiveControl()
		{
			// This reads the document container's active document, which can differ from the
			// dock's ActiveWindow used elsewhere.
			return (this._dock.DocContainer as DocumentContainer).ActiveDocument;
		}

		public FrameworkElement GetControl(object ident, TabControls? type)
		{
			TabControlInfo control = this.SingleOrDefault(ident, type);
			return control != null ? control.Control : null;
		}

		//--------------------------------------------------
		internal void RenameTitle(object ident, TabControls? type, string newTitle)
		{
			TabControlInfo tcinfo = this.SingleOrDefault(ident, type);
			// Does nothing when no entry matches. Otherwise the stored title and the visible
			// header are both updated.
			if (tcinfo is TabControlInfo) 
			{
				tcinfo.Title = newTitle;
				DockingManager.SetHeader(tcinfo.Control, tcinfo.Title);
			}
		}

		//--------------------------------------------------
		private void control_Loaded(object sender, RoutedEventArgs e)
		{
			// Closes the process screen opened while opening the control, then gives focus to the
			// dock's active window.
			Form_ProcessScreen.CustomWindowClose();
			FocusManager.SetFocusedElement(Application.Current.MainWindow, this._dock.ActiveWindow);
		}

		private void _dock_DockStateChanged(FrameworkElement sender, DockStateEventArgs e)
		{
			// Any non-hidden state is stored so OpenTab can restore it. A change to Hidden from
			// Dock or AutoHidden goes through HideControl; other changes to Hidden are ignored.
			if (e.NewState != DockState.Hidden)
			{
				var info = this.SingleOrDefault(sender);
				if (info != null)
				{
					info.DockState = e.NewState;
				}
			}
			else if (e.OldState == DockState.Dock || e.OldState == DockState.AutoHidden)
			{
				this.HideControl(sender);
			}
		}

		private bool Exists(object ident, TabControls? type)
		{
			if (type == null)
			{
				// Here a null ident matches only entries whose identifier is null, unlike Where,
				// which then ignores identifiers.
				throw new ArgumentNullException("type");
			}

			if (ident != null)
			{
				if (this._controls.Any(x => x.Identifier != null && x.Identifier.Equals(ident) && x.Type.Equals(type)))
				{
					return true;
				}
			}
			else
			{
				if (this._controls.Any(x => x.Identifier == null && x.Type.Equals(type)))
				{
					return true;
				}
			}

			return false;
		}

		private TabControlInfo Single(object ident, TabControls? type)
		{
			if (ident != null)
			{
				// Single throws when no entry or several entries match, so callers check Exists
				// first.
				return this._controls.Single(x => x.Identifier != null && x.Identifier.Equals(ident) && x.Type.Equals(type));
			}

			return this._controls.Single(x => x.Identifier == null && x.Type.Equals(type));
		}

		private TabControlInfo SingleOrDefault(FrameworkElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// A null element throws, so each caller must pass a control.
			return this._controls.SingleOrDefault(x => x.Control.Equals(element));
		}

		private TabControlInfo SingleOrDefault(object ident, TabControls? type)
		{
			if (ident != null)
			{
				return this._controls.SingleOrDefault(x => x.Identifier != null && x.Identifier.Equals(ident) && x.Type.Equals(type));
			}

			return this._controls.SingleOrDefault(x => x.Identifier == null && x.Type.Equals(type));
		}

		private IEnumerable<TabControlInfo> Where(object ident, TabControls? type)
		{
			if (ident != null)
			{
				if (type != null)
				{
					return this._controls.Where(x => x.Identifier != null && x.Identifier.Equals(ident) && x.Type.Equals(type));
				}

				return this._controls.Where(x => x.Identifier != null && x.Identifier.Equals(ident));
			}

			// With a null ident this matches by type alone. If both ident and type are null, it
			// matches nothing, since Type.Equals(null) is false for a boxed value.
			return this._controls.Where(x => x.Type.Equals(type));
		}

		//--------------------------------------------------
		private void control_Unloaded(object sender, RoutedEventArgs e)
		{
			FrameworkElement uelement = sender as FrameworkElement;
			// The entry is dropped only if the control has left the dock's children. A control
			// unloaded while still a child keeps its entry.
			if (uelement != null && !this._dock.Children.Contains(uelement))
			{
				this._controls.Remove(this.SingleOrDefault(uelement));
				// Focus is handed to the remaining active window if it implements I_FocusMe.
				if (_dock.ActiveWindow is I_FocusMe)
					(_dock.ActiveWindow as I_FocusMe).FocusMe();
			}

			this.TabUnloaded?.Invoke(sender, e);
		}
	}
}
