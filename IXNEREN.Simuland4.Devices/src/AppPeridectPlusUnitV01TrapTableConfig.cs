/*
 * Holds the on/off switches of a unit's trap table: 39 boolean properties, 22 prefixed Unit and 17
 * prefixed All. None has a field of its own; each is stored and fetched through the inherited
 * ReadProperty and WriteProperty. Every getter casts the stored value back to bool, and every
 * setter passes the new value along with a lambda naming the same property. The class adds no
 * logic of its own, only this set of flags on top of AppPeridectPlusUnitTrapBaseTableConfig.
 */
using System.Linq.Expressions;

#pragma warning disable CS0108

namespace IXNEREN.Simuland4.Devices
{
	public class AppPeridectPlusUnitV01TrapTableConfig : AppPeridectPlusUnitTrapBaseTableConfig
	{
		/// <summary>
		/// Every property here follows one pattern, and both accessors pass a lambda naming the
		/// enclosing property, so when a flag is added by copying a block, the lambda in the getter
		/// and in the setter must be renamed together with the property.
		/// </summary>
		public bool UnitConnectionTrap
		{
			// The (bool) cast needs the stored value to be a bool; a null or differently typed
			// value makes the cast throw rather than yield false.
			get => (bool)ReadProperty((() => UnitConnectionTrap));
			set => WriteProperty((() => UnitConnectionTrap), value);
		}

		/// <summary>
		/// From here the LCP1 and LCP2 flags come in pairs that differ only in name: error, DSP
		/// error, active, designated slave, power-up, not-active bus and mode.
		/// </summary>
		public bool UnitLCP1ErrorTrap
		{
			get => (bool)ReadProperty((() => UnitLCP1ErrorTrap));
			set => WriteProperty((() => UnitLCP1ErrorTrap), value);
		}

		public bool UnitLCP2ErrorTrap
		{
			get => (bool)ReadProperty((() => UnitLCP2ErrorTrap));
			set => WriteProperty((() => UnitLCP2ErrorTrap), value);
		}

		/// <summary>
		/// The Unit error flags through UnitTemperature2ErrorTrap are independent booleans; nothing
		/// in this class ties one to another.
		/// </summary>
		public bool UnitModbusCUPErrorTrap
		{
			get => (bool)ReadProperty((() => UnitModbusCUPErrorTrap));
			set => WriteProperty((() => UnitModbusCUPErrorTrap), value);
		}

		public bool UnitModbusTCPErrorTrap
		{
			get => (bool)ReadProperty((() => UnitModbusTCPErrorTrap));
			set => WriteProperty((() => UnitModbusTCPErrorTrap), value);
		}

		public bool UnitEthernetErrorTrap
		{
			get => (bool)ReadProperty((() => UnitEthernetErrorTrap));
			set => WriteProperty((() => UnitEthernetErrorTrap), value);
		}

		public bool UnitOnvifErrorTrap
		{
			get => (bool)ReadProperty((() => UnitOnvifErrorTrap));
			set => WriteProperty((() => UnitOnvifErrorTrap), value);
		}

		public bool UnitRealTimeClockErrorTrap
		{
			get => (bool)ReadProperty((() => UnitRealTimeClockErrorTrap));
			set => WriteProperty((() => UnitRealTimeClockErrorTrap), value);
		}

		public bool UnitTemperature1ErrorTrap
		{
			get => (bool)ReadProperty((() => UnitTemperature1ErrorTrap));
			set => WriteProperty((() => UnitTemperature1ErrorTrap), value);
		}

		public bool UnitTemperature2ErrorTrap
		{
			get => (bool)ReadProperty((() => UnitTemperature2ErrorTrap));
			set => WriteProperty((() => UnitTemperature2ErrorTrap), value);
		}

		/// <summary>
		/// These are stored apart from UnitLCP1ErrorTrap and UnitLCP2ErrorTrap, so setting one
		/// never changes the other.
		/// </summary>
		public bool UnitDSPonLCP1ErrorTrap
		{
			get => (bool)ReadProperty((() => UnitDSPonLCP1ErrorTrap));
			set => WriteProperty((() => UnitDSPonLCP1ErrorTrap), value);
		}

		public bool UnitDSPonLCP2ErrorTrap
		{
			get => (bool)ReadProperty((() => UnitDSPonLCP2ErrorTrap));
			set => WriteProperty((() => UnitDSPonLCP2ErrorTrap), value);
		}

		public bool UnitLCP1ActiveTrap
		{
			get => (bool)ReadProperty((() => UnitLCP1ActiveTrap));
			set => WriteProperty((() => UnitLCP1ActiveTrap), value);
		}

		public bool UnitLCP2ActiveTrap
		{
			get => (bool)ReadProperty((() => UnitLCP2ActiveTrap));
			set => WriteProperty((() => UnitLCP2ActiveTrap), value);
		}


		public bool UnitLCP1DesignatedSlaveTrap
		{
			get => (bool)ReadProperty((() => UnitLCP1DesignatedSlaveTrap));
			set => WriteProperty((() => UnitLCP1DesignatedSlaveTrap), value);
		}

		public bool UnitLCP2DesignatedSlaveTrap
		{
			get => (bool)ReadProperty((() => UnitLCP2DesignatedSlaveTrap));
			set => WriteProperty((() => UnitLCP2DesignatedSlaveTrap), value);
		}

		public bool UnitLCP1PowerUpTrap
		{
			get => (bool)ReadProperty((() => UnitLCP1PowerUpTrap));
			set => WriteProperty((() => UnitLCP1PowerUpTrap), value);
		}

		public bool UnitLCP1NotActiveBusTrap
		{
			get => (bool)ReadProperty((() => UnitLCP1NotActiveBusTrap));
			set => WriteProperty((() => UnitLCP1NotActiveBusTrap), value);
		}

		public bool UnitLCP1ModeTrap
		{
			get => (bool)ReadProperty((() => UnitLCP1ModeTrap));
			set => WriteProperty((() => UnitLCP1ModeTrap), value);
		}

		public bool UnitLCP2PowerUpTrap
		{
			get => (bool)ReadProperty((() => UnitLCP2PowerUpTrap));
			set => WriteProperty((() => UnitLCP2PowerUpTrap), value);
		}

		public bool UnitLCP2NotActiveBusTrap
		{
			get => (bool)ReadProperty((() => UnitLCP2NotActiveBusTrap));
			set => WriteProperty((() => UnitLCP2NotActiveBusTrap), value);
		}

		public bool UnitLCP2ModeTrap
		{
			get => (bool)ReadProperty((() => UnitLCP2ModeTrap));
			set => WriteProperty((() => UnitLCP2ModeTrap), value);
		}

		/// <summary>
		/// The All-prefixed flags start here and cover sensors, aggregations, inputs, logicals,
		/// outputs, devices, cameras and LCP inputs, stored the same way as the Unit flags.
		/// </summary>
		public bool AllSensorsPreAlarmTrap
		{
			get => (bool)ReadProperty((() => AllSensorsPreAlarmTrap));
			set => WriteProperty((() => AllSensorsPreAlarmTrap), value);
		}

		public bool AllSensorsAlarm1Trap
		{
			get => (bool)ReadProperty((() => AllSensorsAlarm1Trap));
			set => WriteProperty((() => AllSensorsAlarm1Trap), value);
		}

		public bool AllSensorsAlarm2Trap
		{
			get => (bool)ReadProperty((() => AllSensorsAlarm2Trap));
			set => WriteProperty((() => AllSensorsAlarm2Trap), value);
		}

		public bool AllAggregationsPreAlarmTrap
		{
			get => (bool)ReadProperty((() => AllAggregationsPreAlarmTrap));
			set => WriteProperty((() => AllAggregationsPreAlarmTrap), value);
		}

		public bool AllAggregationsAlarm1Trap
		{
			get => (bool)ReadProperty((() => AllAggregationsAlarm1Trap));
			set => WriteProperty((() => AllAggregationsAlarm1Trap), value);
		}

		public bool AllAggregationsAlarm2Trap
		{
			get => (bool)ReadProperty((() => AllAggregationsAlarm2Trap));
			set => WriteProperty((() => AllAggregationsAlarm2Trap), value);
		}

		public bool AllInputsSabotageTrap
		{
			get => (bool)ReadProperty((() => AllInputsSabotageTrap));
			set => WriteProperty((() => AllInputsSabotageTrap), value);
		}

		public bool AllInputsAlarmTrap
		{
			get => (bool)ReadProperty((() => AllInputsAlarmTrap));
			set => WriteProperty((() => AllInputsAlarmTrap), value);
		}

		public bool AllLogicalsValueTrap
		{
			get => (bool)ReadProperty((() => AllLogicalsValueTrap));
			set => WriteProperty((() => AllLogicalsValueTrap), value);
		}

		public bool AllOutputsValueTrap
		{
			get => (bool)ReadProperty((() => AllOutputsValueTrap));
			set => WriteProperty((() => AllOutputsValueTrap), value);
		}

		/// <summary>
		/// Reading and writing errors are separate flags, so each direction can be switched on its
		/// own.
		/// </summary>
		public bool AllDevicesErrorReadingTrap
		{
			get => (bool)ReadProperty((() => AllDevicesErrorReadingTrap));
			set => WriteProperty((() => AllDevicesErrorReadingTrap), value);
		}

		public bool AllDevicesErrorWritingTrap
		{
			get => (bool)ReadProperty((() => AllDevicesErrorWritingTrap));
			set => WriteProperty((() => AllDevicesErrorWritingTrap), value);
		}

		public bool AllCamerasError1Trap
		{
			get => (bool)ReadProperty((() => AllCamerasError1Trap));
			set => WriteProperty((() => AllCamerasError1Trap), value);
		}

		public bool AllCamerasError2Trap
		{
			get => (bool)ReadProperty((() => AllCamerasError2Trap));
			set => WriteProperty((() => AllCamerasError2Trap), value);
		}

		/// <summary>
		/// The LCP input flags repeat the Sabotage and Alarm pair of the plain inputs and add a
		/// third, Missing, which the plain inputs lack.
		/// </summary>
		public bool AllLCPInputsSabotageTrap
		{
			get => (bool)ReadProperty((() => AllLCPInputsSabotageTrap));
			set => WriteProperty((() => AllLCPInputsSabotageTrap), value);
		}

		public bool AllLCPInputsAlarmTrap
		{
			get => (bool)ReadProperty((() => AllLCPInputsAlarmTrap));
			set => WriteProperty((() => AllLCPInputsAlarmTrap), value);
		}

		public bool AllLCPInputsMissingTrap
		{
			get => (bool)ReadProperty((() => AllLCPInputsMissingTrap));
			set => WriteProperty((() => AllLCPInputsMissingTrap), value);
		}
	}
}
