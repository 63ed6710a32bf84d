/*
 * SMLItem is a serializable record of four text fields. SMLCache groups such items under a name,
 * and its Items list starts empty so callers can add to it at once.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace IXNEREN.Simuland4.Devices
{
    [Serializable]
    public class SMLItem
    {
        public String Name;
        public String Type;
        public String Value;
        public String PortNames;

    }

    public class SMLCache
    {
        public String Name;
        public List<SMLItem> Items = new List<SMLItem>();

        public SMLCache()
        {
        }

    }
}
