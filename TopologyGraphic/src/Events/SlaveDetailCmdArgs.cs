/*
 * Event data for a command on one slave device. It carries the device and a map of values keyed by
 * (register, access) pairs, filled and read through AddValue and GetValue. It also holds a default
 * flag and a reading result that starts at RESULT_UNKNOWN.
 */
using ShareIxneren.Interfaces;
using System;
using System.Collections.Generic;
using TopologyGraphic.Core.Device.Items;

namespace TopologyGraphic.Events
{
    public class SlaveDetailCmdArgs : EventArgs
    {
        /// <summary>
        /// These codes are bytes, but ReadingResult is an int, so they widen on assignment (0xff
        /// becomes 255).
        /// </summary>
        public static readonly byte RESULT_UNKNOWN = 0xff;
        public static readonly byte RESULT_OK = 0;
        public static readonly byte RESULT_FAIL = 1;

        private bool _default = false;
        private int _readingResult = RESULT_UNKNOWN;

        public SlaveDetailCmdArgs()
            : base()
        {
            Default = false;
            Values = new Dictionary<KeyValuePair<int, int>, object>();
        }

        public IDeviceSlave Device { get; set; }
        public Dictionary<KeyValuePair<int, int>, object> Values {get; set;}

        public void AddValue(int register, int access, object value)
        {
            // Indexer assignment overwrites, so a repeated register/access pair keeps only the
            // last value.
            Values[new KeyValuePair<int, int>(register, access)] = value;
        }
        public object GetValue(int register, int access)
        {
            // The indexer throws KeyNotFoundException when no value was added for this
            // register/access pair.
            return Values[new KeyValuePair<int, int>(register, access)];
        }

        public bool Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }

        public int ReadingResult
        {
            get
            {
                return _readingResult;
            }
            set
            {
                _readingResult = value;
            }
        }
    }
}
