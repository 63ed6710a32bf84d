using System;
using System.Windows;
using System.Windows.Threading;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4 {
	/// <summary>
	/// A helper class for SNMP KeepAlives functionality
	/// </summary>
	public class SnmpKeepAliveHelper {
		/// <summary>
		/// The timer is bound to the application dispatcher, so ticks and the SNMP set run on the
		/// UI thread.
		/// </summary>
		private readonly DispatcherTimer _dispTimer;

		private Connection _conn;
		private string     _oid;
		private int        _value;

		public Action<Exception> OnSnmpError;

		/// <summary>
		/// A flag indicating that an SNMP error has occurred
		/// </summary>
		public bool IsSnmpError { get; private set; }

		public SnmpKeepAliveHelper() {
			_dispTimer  = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
			IsSnmpError = false;
		}

		/// <summary>
		/// Starts periodic SNMP messages to the server
		/// </summary>
		/// <param name="conn">an SNMP connection</param>
		/// <param name="oid">an OID with "Write" access data type (must have an integer type)</param>
		/// <param name="value">a value to be used for keeping the connection alive</param>
		/// <param name="frequency">a period for the timer</param>
		public void StartKeepAlivePeriodic(Connection conn, string oid, int value, TimeSpan frequency) {
			_conn           = conn;
			_oid            = oid;
			_value          = value;
			IsSnmpError     = false;
			_dispTimer.Interval = frequency;
			// Each call adds another Tick handler, so starting twice without a stop sends the
			// packet twice per tick.
			_dispTimer.Tick += TimerCallback;
			_dispTimer.Start();
		}

		/// <summary>
		/// Stops sending SNMP keep alive messages to the server
		/// </summary>
		public void StopKeepAlive() {
			_conn               = null;
			_oid                = null;
			_value              = 0;
			_dispTimer.Stop();
			_dispTimer.Interval = TimeSpan.Zero;
			_dispTimer.Tick     -= TimerCallback;
			// Every subscriber is removed so handlers from one session do not fire in the next.
			if (OnSnmpError != null) {
				foreach (Delegate del in OnSnmpError.GetInvocationList()) {
					OnSnmpError -= (Action<Exception>) del;
				}
			}
		}

		/// <summary>
		/// Send an SNMP SET message to the server
		/// </summary>
		/// <param name="conn">an SNMP connection</param>
		/// <param name="oid">an OID with "Write" access data type (must have an integer type)</param>
		/// <param name="value">a value to be set</param>
		public bool SendKeepAlivePacket(Connection conn, string oid, int value) {
			try {
				// Once an error has occurred no further packets are sent, and IsSnmpError is never
				// reset here.
				if (IsSnmpError) {
					return false;
				}

				conn.SnmpSetIxneren(oid, value);
				return true;
			}
			catch (Exception exc) {
				OnSnmpError?.Invoke(exc);
				IsSnmpError = true;
				return false;
			}
		}

		/// <summary>
		/// This uses the stored fields, which StopKeepAlive clears to null.
		/// </summary>
		private void TimerCallback(object sender, EventArgs e) {
			SendKeepAlivePacket(_conn, _oid, _value);
		}

	}
}
