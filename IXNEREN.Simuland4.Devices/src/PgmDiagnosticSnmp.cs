using System;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read diagnostic parameters from SNMP
    /// </summary>
    public class PgmDiagnosticSnmp : PgmBaseSnmp
    {
        #region Public Methods
        public PgmDiagnosticSnmp(int idx, int[] d, Type type):base(idx,d,type)
        {
            // Prefixes 1.8.301 to the column path the base class keeps in DataOffset.
            int[] Assemble = new int[] { 1, 8, 301 };  // Table 9200
            DataOffset = Assemble.Concat(DataOffset).ToArray();
        }
        #endregion //Public Methods
    }
}
