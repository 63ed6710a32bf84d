using System;
using System.Collections.Generic;
using System.Linq;
using IXNEREN.Devices;
using IXNEREN.Devices.Convertors;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Reprezents states of a ComIO module.
    /// </summary>
    public class ComIOStatusItem
    {
        /// <summary>
        /// The three groups always start non-null. BUS and DIO start with empty collections.
        /// </summary>
        public ComIOStatusItem()
        {
            BUS = new ComIObusStatusItem();
            DIO = new ComIOdioStatusItem();
            EZS = new ComIOezsStatusItem();
        }

        /// <summary>
        /// Reprezents states of all BUS connectors on a ComIO module.
        /// </summary>
        public ComIObusStatusItem BUS { get; set; }

        /// <summary>
        /// Reprezents states of all DIO inputs and outputs on a ComIO module.
        /// </summary>
        public ComIOdioStatusItem DIO { get; set; }

        /// <summary>
        /// Reprezents states of all EZS loops on a ComIO module.
        /// </summary>
        public ComIOezsStatusItem EZS { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class ComIObusStatusItem
    {
        public ComIObusStatusItem()
        {
            // Starts empty; callers add one item per connector.
            ComIObusBusesStatus = new ComIObusBusStatusCollection();
        }

        /// <summary>
        /// Individual connectors on a ComIO module with their current states.
        /// </summary>
        public ComIObusBusStatusCollection ComIObusBusesStatus { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class ComIObusBusStatusCollection : HashSet<ComIObusBusStatusItem>
    {

    }
    //-----------------------------------------------------------------------------

    /// <summary>
    /// Represents a single connector on a ComIO module.
    /// </summary>
    public class ComIObusBusStatusItem : StatusItemBase
    {
        /// <summary>
        /// The connector index is the row suffix after the column number: column 7 is TX, column 8
        /// is RX.
        /// </summary>
        static readonly string _oidBase_comio_bus_busEntry = $"{_oidBase}.1.7.1.2.1";

        /// <summary>
        /// Index starts with 1.
        /// </summary>
        public ComIObusBusStatusItem(int inIndex)
        {
            // For example, inIndex 2 gives bus entry .7.2 for TX and .8.2 for RX.
            CheckTXState = new RWItem<bool>()
            { Oid = new Oid($"{_oidBase_comio_bus_busEntry}.{7}.{inIndex}") };

            CheckRXState = new RWItem<bool>()
            { Oid = new Oid($"{_oidBase_comio_bus_busEntry}.{8}.{inIndex}") };
        }

        /// <summary>
        /// State of transmitted cable diagnostics test between a ComIO module and a HW unit (eg. Edge/switch).
        /// </summary>
        public RWItem<bool> CheckTXState { get; set; }

        /// <summary>
        /// State of received cable diagnostics test between a ComIO module and a HW unit (eg. Edge/switch).
        /// </summary>
        public RWItem<bool> CheckRXState { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class ComIOdioStatusItem
    {
        public ComIOdioStatusItem()
        {
            ComIOdioInputsStatus = new ComIOdioInputsStatusCollection();
            ComIOdioOutputsStatus = new ComIOdioOutputStatusCollection();
        }

        /// <summary>
        /// All available DIO inputs on a ComIO module.
        /// </summary>
        public ComIOdioInputsStatusCollection ComIOdioInputsStatus { get; set; }

        /// <summary>
        /// All available DIO outputs on a ComIO module.
        /// </summary>
        public ComIOdioOutputStatusCollection ComIOdioOutputsStatus { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class ComIOdioInputsStatusCollection : HashSet<ComIOdioInputStatusItem>
    {
        /// <summary>
        /// Duplicates by reference are silently skipped by the set.
        /// </summary>
        public void AddRange(IEnumerable<ComIOdioInputStatusItem> inputs)
        {
            foreach (ComIOdioInputStatusItem item in inputs)
                Add(item);
        }

        /// <summary>
        /// Return row of Input based on its Label.
        /// </summary>
        /// <param name="inputLabel">Value of Label.</param>
        /// <returns>Searched row or null if does not exist.</returns>
        public ComIOdioInputStatusItem this[string inputLabel]
        {
            get
            {
                // Label is never null because its getter creates it, so the match is on Label.Key,
                // which defaults to "". SingleOrDefault throws if two inputs share a key, and
                // returns null if there is no match.
                return this.SingleOrDefault(input => input.Label != null && input.Label.Key.Equals(inputLabel));
            }
            set
            {
                ComIOdioInputStatusItem existing = this[inputLabel];
                if (existing != null)
                    Remove(existing);
                Add(value);
            }
        }
    }
    //-----------------------------------------------------------------------------

    /// <summary>
    /// Represents a single DIO input on a ComIO module.
    /// </summary>
    public class ComIOdioInputStatusItem : StatusItemBase
    {
        /// <summary>
        /// The input row index follows the column: 2 is the device label, 3 is the state, 4 is the
        /// mode.
        /// </summary>
        static readonly string _oidBase_comio_dio_inputEntry = $"{_oidBase}.1.7.3.2.2.1";

        /// <summary>
        /// Index construktor - starts with 1.
        /// </summary>
        public ComIOdioInputStatusItem(int inIndex)
        {
            // For example, inIndex 1 gives input entry .2.1.
            LabelInDevice = new RWItem<string>()
            { Oid = new Oid($"{_oidBase_comio_dio_inputEntry}.{2}.{inIndex}") };

            State = new RWItem<InputStateEnum>()
            { Oid = new Oid($"{_oidBase_comio_dio_inputEntry}.{3}.{inIndex}") };

            Mode = new RWItem<InputModeEnum>()
            { Oid = new Oid($"{_oidBase_comio_dio_inputEntry}.{4}.{inIndex}") };
        }

        /// <summary>
        /// Input name configured in MET:Pilot.
        /// </summary>
        public RWItem<string> LabelInDevice { get; set; }

        /// <summary>
        /// State of logical DI (closed/opened).
        /// </summary>
        public RWItem<InputStateEnum> State { get; set; }

        /// <summary>
        /// Information if DI is virtual.
        /// </summary>
        public RWItem<InputModeEnum> Mode { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class ComIOdioOutputStatusCollection : HashSet<ComIOdioOutputStatusItem>
    {
        /// <summary>
        /// Duplicates by reference are silently skipped by the set.
        /// </summary>
        public void AddRange(IEnumerable<ComIOdioOutputStatusItem> outputs)
        {
            foreach (ComIOdioOutputStatusItem item in outputs)
                Add(item);
        }

        /// <summary>
        /// Return row of Output based on its Label.
        /// </summary>
        /// <param name="outputLabel">Value of Label.</param>
        /// <returns>Searched row or null if does not exist.</returns>
        public ComIOdioOutputStatusItem this[string outputLabel]
        {
            get
            {
                // Matches on Label.Key, defaulting to "". Two outputs with the same key make
                // SingleOrDefault throw.
                return this.SingleOrDefault(output => output.Label != null && output.Label.Key.Equals(outputLabel));
            }
            set
            {
                ComIOdioOutputStatusItem existing = this[outputLabel];
                if (existing != null)
                    Remove(existing);
                Add(value);
            }
        }
    }
    //-----------------------------------------------------------------------------

    /// <summary>
    /// Represents a single DIO output on a ComIO module.
    /// </summary>
    public class ComIOdioOutputStatusItem : StatusItemBase
    {
        /// <summary>
        /// The output row index follows the column: 2 is the device label, 3 is the state. Outputs
        /// have no mode column.
        /// </summary>
        static readonly string _oidBase_comio_dio_outputEntry = $"{_oidBase}.1.7.3.1.2.1";

        /// <summary>
        /// Index construktor - starts with 1.
        /// </summary>
        public ComIOdioOutputStatusItem(int outIndex)
        {
            // For example, outIndex 4 gives output entry .2.4 and .3.4.
            LabelInDevice = new RWItem<string>()
            { Oid = new Oid($"{_oidBase_comio_dio_outputEntry}.{2}.{outIndex}") };

            State = new RWItem<OutputStateEnum>()
            { Oid = new Oid($"{_oidBase_comio_dio_outputEntry}.{3}.{outIndex}") };
        }

        /// <summary>
        /// Output name configured in MET:Pilot.
        /// </summary>
        public RWItem<string> LabelInDevice { get; set; }

        /// <summary>
        /// State of logical DO (closed/opened).
        /// </summary>
        public RWItem<OutputStateEnum> State { get; set; }
    }
    //-----------------------------------------------------------------------------

    public class ComIOezsStatusItem
    {
        public ComIOezsStatusItem()
        {
            // Starts empty; callers add the loops.
            ComIOezsLoopStatus = new ComIOezsLoopStatusCollection();
        }

        /// <summary>
        /// All EZS loops available on a ComIO module.
        /// </summary>
        public ComIOezsLoopStatusCollection ComIOezsLoopStatus { get; set; }
    }
}
