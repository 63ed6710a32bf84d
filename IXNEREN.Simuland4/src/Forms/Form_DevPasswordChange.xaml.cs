/*
 * Runs a dialog that changes a device's login secret (PGM password, SNMPv2c community or SNMPv3
 * user credentials) on background threads, while UI handlers only start those threads and react to
 * view-model state. On load and on Retry, a test thread connects and logs in with the stored
 * credentials; for the SNMPv3 v2 view it also reads the device's user table to fill in user names.
 * The test enables OK only after a Master-level login. OK checks SNMPv3 v1 password lengths, then
 * starts either a login-and-change loop or a direct SNMP SET sequence. One thread field holds
 * whichever worker runs, and starting a new one aborts the old one; a flag set during changes
 * keeps the window from closing.
 */
namespace IXNEREN.Simuland4.Forms {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using IO = System.IO;
	using IXNEREN.Controls;
	using IXNEREN.Translates;
	using IXNEREN.Projects;
	using IXNEREN.Share;
	using IXNEREN.Share.MessageBox;
	using IXNEREN.Simuland4.Devices;
	using IXNEREN.Simuland4.SnmpSharpNet;
	using MessageBoxButton = Share.MessageBox.MessageBoxButton;
	using MessageBoxResult = Share.MessageBox.MessageBoxResult;
	
	/// <summary>
	/// Interaction logic for Form_DevPasswordChange.xaml
	/// </summary>
	public partial class Form_DevPasswordChange {
		public Form_DevPasswordChange() {
			InitializeComponent();
		}

		public VM_DevPasswordChange VM {
			get { return x_VM; }
		}
		#region event handlers
		private void ui_Ok_Click(object sender, RoutedEventArgs e) {
			// Moving focus onto the button makes a text box with the default LostFocus binding
			// push its text into the view model before the lengths below are read.
			if (sender is Button) {
				((Button)sender).Focus();
			}
			if (VM.VmSelected is VM_ChangePasswordSnmp3_v1 snmp3) {
				var selUser = snmp3.SelectedUser;
				// Lengths under 8 are rejected outright. For example, an auth password of 10 and a
				// priv password of 14 pass this check but trigger the warning below.
				if (selUser.AuthPass.Length < 8 || selUser.PrivPass.Length < 8) {
					WPFMessageBox.Show(this, TM_Text.NewPassError, TM_Text.Error, MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
				// Lengths of 8 to 11 need the user to confirm the warning; any answer other than
				// OK abandons the change.
				if (selUser.AuthPass.Length < 12 || selUser.PrivPass.Length < 12) {
					if (WPFMessageBox.Show(this, TM_Text.NewPassInfo, TM_Text.Label_ActionWarning, MessageBoxButton.OKCancel, MessageBoxImage.Warning) != MessageBoxResult.OK) {
						return;
					}
				}
			}
			VM.IsRetryEnabled = false;
			VM.IsOkEnabled = false;
			// Abort any running test or change thread so that only one worker at a time uses the
			// field and the view model.
			if (this.t != null) {
				this.t.Abort();
			}
			// The v2 view writes the user table directly with SNMP SETs; every other view goes
			// through the login-and-change loop.
			if (VM.VmSelected is VM_ChangePasswordSnmp3_v2) {
				this.t = new Thread(th_ChangePasswordViaSnmp);
			} else {
				this.t = new Thread(th_ChangePassword);
			}
			C_ShareGlobal.SetThreadLanguage(this.t);
			this.t.Start();
		}
		private void ui_Cancel_Click(object sender, RoutedEventArgs e) {
			this.Close();
		}
		
		private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e) {
			// The connection test runs as soon as the window appears, reusing the Retry path with
			// null arguments.
			this.ui_Retry_Click(null, null);
		}
		private void ui_Retry_Click(object sender, RoutedEventArgs e) {
			VM.IsRetryEnabled = false;
			VM.IsOkEnabled = false;
			if (this.t != null) {
				this.t.Abort();
			}
			t = new Thread(th_TestDevice);
			C_ShareGlobal.SetThreadLanguage(this.t);
			this.t.Start();
		}
		/// <summary>
		/// Holds the worker thread last started by OK, Retry or Loaded. Closed and the next start
		/// abort it.
		/// </summary>
		Thread t = null;
		private void th_TestDevice(object obj) {
			var vm = this.VM;
			DeviceIxneren device = null;
			try {
				vm.Test = TM_Progress.Connecting;
				// This device type only checks SNMP support and points the web view at the
				// device's password page; it never enables OK.
				if (vm.Device is Cfg_DeviceIxnerenObretoGama deviceObretoGama) {
					var con = deviceObretoGama.NewConfig.Connection;
					base.Dispatcher.BeginInvoke(new Action(() => {
						_txtTest.Visibility = _txtTestState.Visibility = _txtInfo1.Visibility = _txtInfo2.Visibility = Visibility.Collapsed;
					}));
					vm.Test = TM_Progress.Login;
					// A null protocol is passed, so the connection picks the protocol. Afterwards
					// ForcedProtocol, if set, decides the protocol shown; without it the protocol
					// shown is NULL.
					con.Connect(default(DevProtocol?));
					if (con.IsSnmpSupported()) {
						vm.Test = TM_Progress.Logout;
						con.Disconnect();
						vm.VmChangeOnWeb.Url = string.Format("https://{0}/ixneren/webui/en/system/passwords/snmp_usm_users/",((Cfg_DeviceIp)vm.Device).Ip);
						vm.Protocol = con.ForcedProtocol.HasValue ? Cfg_DeviceIxneren.GetProtocol(con.ForcedProtocol.Value) : E_Protocol.NULL;
						vm.Test = TM_Progress.Ok;
					} else {
						con.Disconnect();
						vm.Test = TM_Progress.LoginFailed;
					}
				} else {
					device = DeviceIxneren.GetIxnerenDevice(vm.Device.IxnerenProduct, vm.Device.IxnerenVersion, ((Cfg_DeviceIp)vm.Device).Ip.ToString());
					device.Con.sim4FastTest = true;
					// Preset before Connect. The protocol is then read back from ProtocolDetected,
					// so whatever Connect leaves there picks the login branch below.
					device.Con.ProtocolDetected = DevProtocol.Snmpv3;
			
					device.Connect();

					vm.Test = TM_Progress.Login;

					E_Protocol protocol = Cfg_DeviceIxneren.GetProtocol(device.Con.ProtocolDetected);
					switch (protocol) {
					case E_Protocol.Pgm:
						device.Login(LoginLevelIxnerenDevice.Master, vm.LoginPgm.Pwd);
						break;
					case E_Protocol.Snmp2:
						device.LoginSnmpV2c(vm.LoginSnmp2.Community);
						break;
					case E_Protocol.Snmp3:
						device.LoginSnmpV3(vm.LoginSnmp3.User, vm.LoginSnmp3.Auth, vm.LoginSnmp3.AuthProtocol, vm.LoginSnmp3.Priv, vm.LoginSnmp3.PrivProtocol);
						break;
					}

					// Only a Master login counts as success; any lower level leaves OK
					// disabled.
					if (device.Level != LoginLevelIxnerenDevice.Master) {
						vm.Test = TM_Progress.LoginFailed;
						device.Disconnect();
					} else {
						vm.Test = TM_Progress.Logout;
						device.Logout();
						device.Disconnect();

						vm.Protocol = protocol;
						if (vm.VmSelected is VM_ChangePasswordSnmp3_v2 vm2) {
							try {
								// Maps the device's user ids onto the two view rows: the name with
								// id 0 goes to the ReadOnly row and the name with id 1 to the
								// ReadWrite row. Single throws if no name or more than one name
								// has that id, and the catch reports Error.
								Dev_ConfigAny dev = Dev_ConfigAny.NewDevice(vm.Device, false, true);
								IDictionary<string, int> UserList = GetUserlist_ViaSnmp(dev);
								vm2.UserList.First(x => x.AccessLevel == AccessLevelIxnerenDevice.ReadOnly).Username = UserList.Single(x => x.Value == 0).Key;
								vm2.UserList.First(x => x.AccessLevel == AccessLevelIxnerenDevice.ReadWrite).Username = UserList.Single(x => x.Value == 1).Key;
							} catch (Exception) {
								vm.Test = TM_Progress.Error;
								return;
							}
						}
						vm.IsOkEnabled = true;
						vm.Test = TM_Text.Ok;
					}
				}
			} catch {
				if (device != null) {
					try {
						device.Disconnect();
					} catch {
					}
				}
				vm.Test = TM_Progress.Error;
			}
			this.VM.IsRetryEnabled = true;
		}
		/// <summary>
		/// True while a change thread runs; Closing reads it to refuse closing the window in the
		/// middle of a write.
		/// </summary>
		bool isChangingPw = false;
		/// <summary>
		/// Retries up to 4 times only for a read-write (master) user SNMPv3 change, where the change is split
		/// into steps: user name, then auth password, then priv password, one per pass. After each step,
		/// thrown or not, the login credentials are advanced to the value just written and the loop
		/// reconnects, so the next pass logs in with what the device now expects.
		/// </summary>
		private void th_ChangePassword(object obj) {
			var vm = this.VM;
			DeviceIxneren device = null;
			isChangingPw = true;
			LoginLevelIxnerenDevice levelAnonymous = LoginLevelIxnerenDevice.Anonymous;
			// Only the v1 SNMPv3 view sets a level. Other views keep Anonymous, which gives a
			// single pass and a non-master SNMPv3 branch.
			if(vm.VmSelected is VM_ChangePasswordSnmp3_v1) {
				switch(vm.VmSnmp3v1.SelectedUser.AccessLevel) {
					case AccessLevelIxnerenDevice.ReadOnly: levelAnonymous = LoginLevelIxnerenDevice.User; break;
					case AccessLevelIxnerenDevice.ReadWrite: levelAnonymous = LoginLevelIxnerenDevice.Master; break;
				}
			}
			// The master user gets 4 passes: three change steps plus one final pass that finds nothing
			// left to change. Every other level gets one pass.
			int maxAnonymousLogins = (levelAnonymous == LoginLevelIxnerenDevice.Master ? 4 : 1);
			for (int i = 0; i < maxAnonymousLogins; i++) {
				try {
					vm.Test = TM_Progress.Connecting;
					device = DeviceIxneren.GetIxnerenDevice(vm.Device.IxnerenProduct, vm.Device.IxnerenVersion, ((Cfg_DeviceIp)vm.Device).Ip.ToString());
					device.Con.sim4FastTest = true;
					device.Connect();
					vm.Test = TM_Progress.Login;
					E_Protocol protocol = Cfg_DeviceIxneren.GetProtocol(device.Con.ProtocolDetected);
					switch (protocol) {
					case E_Protocol.Pgm:
						device.Login(LoginLevelIxnerenDevice.Master, vm.LoginPgm.Pwd);
						break;
					case E_Protocol.Snmp2:
						device.LoginSnmpV2c(vm.LoginSnmp2.Community);
						break;
					case E_Protocol.Snmp3:
						device.LoginSnmpV3(vm.LoginSnmp3.User, vm.LoginSnmp3.Auth, vm.LoginSnmp3.AuthProtocol, vm.LoginSnmp3.Priv, vm.LoginSnmp3.PrivProtocol);
						break;
					}
					if (device.Level != LoginLevelIxnerenDevice.Master) {
						vm.Test = TM_Progress.LoginFailed; device.Disconnect();

						break;
					}
					vm.Test = TM_Progress.Changing;
					switch(protocol) {
						case E_Protocol.Pgm:
							device.ChangePassword(LoginLevelIxnerenDevice.Master, vm.VmPgm.Pgm.Pwd);
							break;
						case E_Protocol.Snmp2:
							device.ChangeSnmpv2c(LoginLevelIxnerenDevice.Master, vm.VmSnmp2.Snmp2.Community);
							break;
						case E_Protocol.Snmp3:
							// Worked case: if only the auth password differs, pass 1 writes it and
							// continues, and pass 2 finds nothing to change and finishes. That
							// uses 2 of the 4 passes.
							if(levelAnonymous == LoginLevelIxnerenDevice.Master) {
								if(vm.LoginSnmp3.User.Equals(vm.VmSnmp3v1.SelectedUser.Username) == false) {
									try {
										device.ChangeSnmpv3(levelAnonymous, vm.VmSnmp3v1.SelectedUser.Username, vm.LoginSnmp3.Auth, vm.LoginSnmp3.Priv);
									} catch {
										// A catch after a write is taken to mean the write reached
										// the device and then dropped the session.
									}
									// Either way the next pass logs in with the new name.
									if(levelAnonymous == LoginLevelIxnerenDevice.Master) {
										vm.LoginSnmp3.User = vm.VmSnmp3v1.SelectedUser.Username;
									}
									continue;
								} else if(vm.LoginSnmp3.Auth.Equals(vm.VmSnmp3v1.SelectedUser.AuthPass) == false) {
									try {
										device.ChangeSnmpv3(levelAnonymous, vm.LoginSnmp3.User, vm.VmSnmp3v1.SelectedUser.AuthPass, vm.LoginSnmp3.Priv);
									} catch {
									}
									vm.LoginSnmp3.Auth = vm.VmSnmp3v1.SelectedUser.AuthPass;
									continue;
								} else if(vm.LoginSnmp3.Priv.Equals(vm.VmSnmp3v1.SelectedUser.PrivPass) == false) {
									try {
										device.ChangeSnmpv3(levelAnonymous, vm.LoginSnmp3.User, vm.LoginSnmp3.Auth, vm.VmSnmp3v1.SelectedUser.PrivPass);
									} catch {
									}
									vm.LoginSnmp3.Priv = vm.VmSnmp3v1.SelectedUser.PrivPass;
									continue;
								}
							} else {
								// A ReadOnly user is written in one call with all three new
								// values, since the master login used here is not the account
								// being changed.
								device.ChangeSnmpv3(levelAnonymous, vm.VmSnmp3v1.SelectedUser.Username, vm.VmSnmp3v1.SelectedUser.AuthPass, vm.VmSnmp3v1.SelectedUser.PrivPass);
							}
							break;
					}
					vm.Test = TM_Progress.Logout;
					device.Logout();
					device.Disconnect();
					vm.Test = TM_Progress.Ok;
					vm.IsClosed = true;
				} catch {
					if (device != null) {
						try {
							device.Disconnect();
						} catch{
						}
					}
					vm.Test = TM_Progress.Error;
					continue;
				}
				// Reached only after a pass finishes without a continue, or after a login below
				// Master; both end the retry loop.
				break;
			}
			isChangingPw = false;
			this.VM.IsRetryEnabled = true;
			// IsClosed is set only by a pass that reached the final logout. Otherwise the window
			// stays open with Retry enabled.
			if (vm.IsClosed) {
				// Runs on the UI thread because the message box and Close must not be called from
				// this worker.
				base.Dispatcher.BeginInvoke(new Action(() => {
					if (vm.Test.Equals(TM_Progress.Ok)) {
						WPFMessageBox.Show(this, TM_Text.PasswordChangeSuccess, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
					}
					this.Close();
				}));
			}
		}
		/// <summary>
		/// Walks one column of the device's user table with GETNEXT, starting at the column root.
		/// Each reply becomes the next request, and the walk stops at the first OID outside the
		/// root. The OID's last component is the user id; entries with empty or non-string values
		/// are skipped. A repeated name makes Dictionary.Add throw, and both callers catch that.
		/// </summary>
		private IDictionary<string, int> GetUserlist_ViaSnmp(Dev_ConfigAny dev) {
			var result = new Dictionary<string, int>();
			dev.Connect(true);
			string userInfoStart = "1.3.6.1.4.1.38616.1.8.100.6.1.2";
			VbCollection lastResponse = new VbCollection(new string[] { userInfoStart });
			while (true) {
				VbCollection newResponse = dev.Con.SnmpGetNext(lastResponse);
				Oid oid = new Oid(userInfoStart);
				if (oid.IsRootOf(newResponse[0].Oid) == false) {
					break;
				}
				OctetString valueSnmp = newResponse[0].Value as OctetString;
				if (valueSnmp != null) {
					string username = valueSnmp.ToString();
					int id = (int)newResponse[0].Oid.Last();
					if (!String.IsNullOrEmpty(username)) {
						result.Add(username, id);
					}
				}
				lastResponse = newResponse;
			}
			return result;
		}
		private void th_ChangePasswordViaSnmp(object obj) {
			var vm = this.VM;
			isChangingPw = true;
			AccessLevelIxnerenDevice access = AccessLevelIxnerenDevice.Unknown;

			try {
				vm.Test = TM_Progress.Connecting;
				Dev_ConfigAny dev = Dev_ConfigAny.NewDevice(vm.Device, false, true);
				vm.Test = TM_Progress.Changing;
				IDictionary<string, int> UserList = GetUserlist_ViaSnmp(dev);

				// An unknown name leaves id at -1 and ends with an error text naming the user. The
				// finally below still clears the busy flag.
				string userWanted = vm.VmSnmp3v2.SelectedUser.Username;
				access = vm.VmSnmp3v2.SelectedUser.AccessLevel;
				int id = -1;
				if (UserList.ContainsKey(userWanted)) {
					id = UserList[userWanted];
				}
				if (id < 0) {
					vm.Test = String.Format("{0}: A user named \"{1}\" was not found", TM_Text.Error, userWanted);
					if (Debugger.IsAttached) {
						Debugger.Break();
					}
					return;
				}
				vm.Test = TM_Progress.Changing;
				// Each SET targets the selected user's row by appending its id. The suffixes .3 to
				// .6 take the auth protocol, priv protocol, auth password and priv password, in
				// that order, and a final 1 is written to .7.
				dev.Con.SnmpSetIxneren(string.Format("1.8.100.6.1.3.{0}", id), vm.VmSnmp3v2.SelectedUser.SelectedAuthProto);
				dev.Con.SnmpSetIxneren(string.Format("1.8.100.6.1.4.{0}", id), vm.VmSnmp3v2.SelectedUser.SelectedPrivProto);
				dev.Con.SnmpSetIxneren(string.Format("1.8.100.6.1.5.{0}", id), vm.VmSnmp3v2.SelectedUser.AuthPass);
				dev.Con.SnmpSetIxneren(string.Format("1.8.100.6.1.6.{0}", id), vm.VmSnmp3v2.SelectedUser.PrivPass);
				dev.Con.SnmpSetIxneren(string.Format("1.8.100.6.1.7.{0}", id), 1);
			} catch (Exception) {
				vm.Test = TM_Progress.ConnectionFailed;
				return;
			} finally {
				isChangingPw = false;
				this.VM.IsRetryEnabled = true;
			}

			// Only a change of the read-write (master) user updates the stored credentials, since those are the ones
			// this dialog uses to log in. A Root change leaves them untouched.
			if (access == AccessLevelIxnerenDevice.ReadWrite) {
				try {
					// The new secrets are written into the device's stored authentication and the
					// view's login fields, so later tests log in with them.
					Cfg_AuthIxneren auth = Cfg_AuthIxneren.Default;
					auth.CopyFrom(vm.Device.Authentification);
					auth.Snmp3Master.Auth = vm.VmSnmp3v2.SelectedUser.AuthPass;
					auth.Snmp3Master.AuthProtocol = vm.VmSnmp3v2.SelectedUser.SelectedAuthProto;
					auth.Snmp3Master.Priv = vm.VmSnmp3v2.SelectedUser.PrivPass;
					auth.Snmp3Master.PrivProtocol = vm.VmSnmp3v2.SelectedUser.SelectedPrivProto;
					vm.Device.Authentification = auth;
					vm.LoginSnmp3.CopyFrom(auth.Snmp3Master);
				} catch (Exception) {
					if (Debugger.IsAttached) {
						Debugger.Break();
					}
					vm.Test = TM_Text.Label_ActionWarning;
					return;
				}
			}
			vm.IsOkEnabled = true;
			vm.IsClosed = true;
			vm.Test = TM_Progress.Ok;
			if (vm.IsClosed) {
				base.Dispatcher.BeginInvoke(new Action(() => {
					if (vm.Test.Equals(TM_Progress.Ok)) {
						WPFMessageBox.Show(this, TM_Text.PasswordChangeSuccess, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
					}
					this.Close();
				}));
			}
		}
		private void ChromelessWindow_Closed(object sender, EventArgs e) {
			this.t?.Abort();
		}
		private void ChromelessWindow_Closing(object sender, CancelEventArgs e) {
			// While a change is being written, closing is refused; Closed, which aborts the
			// thread, therefore runs only outside a change.
			if (isChangingPw) {
				e.Cancel = true;
			}
		}
		#endregion

		private int _errorCounter;
		/// <summary>
		/// Counts validation errors from the SNMPv3 views. Any added error disables the write
		/// button, and it is re-enabled only when the count returns to zero.
		/// </summary>
		private void Con_ChangePasswordSnmp3_v1_Error(object sender, ValidationErrorEventArgs e) {
			if (e.Action == ValidationErrorEventAction.Added) {
				if (++_errorCounter > 0) {
					btnWrite.IsEnabled = false;
				}
			} else {
				if (--_errorCounter == 0) {
					btnWrite.IsEnabled = true;
				}
			}
		}
		/// <summary>
		/// The v2 view shares the v1 counter, so errors from either view block the same button.
		/// </summary>
		private void Con_ChangePasswordSnmp3_v2_Error(object sender, ValidationErrorEventArgs e) {
			Con_ChangePasswordSnmp3_v1_Error(sender, e);
		}

	}
}
