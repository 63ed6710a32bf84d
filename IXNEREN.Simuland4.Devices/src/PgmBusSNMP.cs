/*
 * Maps rs485 bus settings between typed values and integer codes held in one row of an SNMP table.
 * The Type passed to the constructor decides which setting is handled. ReadObject and WriteObject
 * test T in turn for a BusMode enum, BusSpeed57k6, BusParity, BusStopBits or int. They build an
 * OID whose second-last part picks the column and whose last part is Idx. The read and write code
 * tables mirror each other, so a listed value written reads back the same. For int, Addr also
 * picks one of three columns, so it must come from the three-argument constructor.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for data exchange to read and write bus parameters using SNMP
    /// The bus parameter protocol concerns the mode, speed, parity and stop bit settings of a rs485 bus
    /// </summary>
    public class PgmBusSNMP : PgmProtocol
    {
        /// <summary>
        /// Bus parameter type
        /// </summary>
        protected Type T;

        /// <summary>
        /// Bus parameter address value
        /// </summary>
        protected Int32 Addr;
        /// <summary>
        /// Index/offset to start of the protocol payload
        /// </summary>
        protected Int32 Idx;

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tp">Type of bus parameter</param>
        /// <param name="idx">Offset of first bus parameter index</param>
        public PgmBusSNMP(Type tp, Int32 idx)
        {
            // Addr stays 0 here, which matches none of the int cases, so this constructor only
            // serves the enum-typed parameters.
            T = tp;
            Idx = idx;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tp">Type of bus parameter</param>
        /// <param name="addr">Address of bus parameter</param>
        /// <param name="idx">Offset of first bus parameter index</param>
        public PgmBusSNMP(Type tp, Int32 addr, Int32 idx)
        {
            T = tp;
            Idx = idx;
            // Only 3, 6 and 11 are recognised by ReadObject and WriteObject; they select OID
            // columns 5, 6 and 11 respectively.
            Addr = addr;
        }

        #endregion //Public Methods

        #region Private/Protected Methods
        /// <summary>
        /// Method to receive bus parameter
        /// </summary>
        /// <returns>Bus parameter</returns>
        protected override object ReadObject()
        {
            #region BusMode

            // Matches any enum whose name begins with BusMode, so several mode enums can share
            // this mapping; each name below is parsed against the actual T.
            if (T.IsEnum && T.Name.StartsWith("BusMode"))
            {
                // Reads column 3 of row Idx; for example, Idx 2 gives OID 1.7.1.2.1.3.2.
                int r = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.3.{0}", Idx), 1);
                // Enum.Parse throws ArgumentException when T has no member of that name; the catch
                // then returns the raw code r instead of a T value.
                try
                {
                    switch (r)
                    {
                        case 0: return Enum.Parse(T, "Rs485");     //disable
                        case 2: return Enum.Parse(T, "Rs232");
                        case 3: return Enum.Parse(T, "Galaxy");
                        case 4: return Enum.Parse(T, "Dominus");
                        case 5: return Enum.Parse(T, "Peridect");
                        case 7: return Enum.Parse(T, "Peridect232");
                        case 8: return Enum.Parse(T, "Cias");
                        case 10: return Enum.Parse(T, "Adpro");
                        case 11: return Enum.Parse(T, "SPC");
                        case 12: return Enum.Parse(T, "BUS2");
                        case 13: return Enum.Parse(T, "Asset");
                        case 14: return Enum.Parse(T, "Asset_9600");
                        case 15: return Enum.Parse(T, "Dominus3");
                        case 64: return Enum.Parse(T, "Expc");
                        case 80: return Enum.Parse(T, "Mios");
                        case 81: return Enum.Parse(T, "Eza");
                        case 82: return Enum.Parse(T, "R62");
                        case 83: return Enum.Parse(T, "VAlert");
                        case 84: return Enum.Parse(T, "Pelco");
                        case 85: return Enum.Parse(T, "Modbus");
                        case 86: return Enum.Parse(T, "Mamba");
                        case 96: return Enum.Parse(T, "GSM");
                        // Unlisted codes such as 1, 6 or 9 come back as the boxed int, so callers
                        // may receive either an int or a T.
                        default: return r;
                    }
                }
                catch (ArgumentException)
                {
                    return r;
                }
            }

            #endregion //BusMode

            #region BusSpeed
            // Exact type match only; a speed enum other than BusSpeed57k6 reaches no branch and
            // the method returns null.
            if (T.Equals(typeof(BusSpeed57k6)))
            {
                int r = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.4.{0}", Idx), 1);
                // Codes 0 to 6 run in ascending baud order. Any other code leaves the switch and
                // falls through the later type checks, none of which match, so null is returned.
                switch (r)
                {
                    case 0: return BusSpeed57k6.Baud1200;
                    case 1: return BusSpeed57k6.Baud2400;
                    case 2: return BusSpeed57k6.Baud4800;
                    case 3: return BusSpeed57k6.Baud9600;
                    case 4: return BusSpeed57k6.Baud19200;
                    case 5: return BusSpeed57k6.Baud38400;
                    case 6: return BusSpeed57k6.Baud57600;
                }
            }
            #endregion //BusSpeed

            #region BusParity
            if (T.Equals(typeof(BusParity)))
            {
                int r = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.9.{0}", Idx), 1);
                // The parity codes are not in enum order: a read of 4 at Idx 2 (OID 1.7.1.2.1.9.2)
                // yields BusParity.None, while 0 yields Even.
                switch (r)
                {
                    case 4: return BusParity.None;
                    case 0: return BusParity.Even;
                    case 1: return BusParity.Odd;
                    case 3: return BusParity.Mark;
                    case 2: return BusParity.Space;
                }
            }
            #endregion //BusParity

            #region BusStopBits
            if (T.Equals(typeof(BusStopBits)))
            {
                // Column 10 holds stop bits; as with speed and parity, an unlisted code ends at
                // the final return null.
                int r = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.10.{0}", Idx), 1);
                switch (r)
                {
                    case 0: return BusStopBits.StopBit1_0;
                    case 1: return BusStopBits.StopBit1_5;
                    case 2: return BusStopBits.StopBit2_0;
                }
            }
            #endregion //BusStopBits

            #region Addr
            // Plain int parameters are told apart only by Addr, and the value is returned as read,
            // with no mapping.
            if (T.Equals(typeof(int)))
            {
                // Addr 3 reads column 5, Addr 6 reads column 6 and Addr 11 reads column 11; any
                // other Addr, including the default 0, returns null.
                switch (Addr)
                {
                    case 3:
                        int d = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.5.{0}", Idx), 1);
                        return d;
                    case 6:
                        int b = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.6.{0}", Idx), 1);
                        return b;
                    case 11:
                        int c = (int)Con.SnmpGetIxneren(string.Format("1.7.1.2.1.11.{0}", Idx), 1);
                        return c;
                }
            }
            #endregion //Addr
            // Reached when T matches no branch, or when a read code or Addr matches no case.
            return null;
        }

        /// <summary>
        /// Method to send bus parameter
        /// </summary>
        /// <param name="o">Bus parameter</param>
        protected override void WriteObject(object o)
        {
            #region BusMode
            // Same test as in ReadObject, so the same enum types are accepted for writing.
            if (T.IsEnum && T.Name.StartsWith("BusMode"))
            {
                int r = 0;
                // ToString on the enum value gives its member name, which is matched against the
                // names ReadObject parses; a name not listed returns without any SNMP set.
                switch (o.ToString())
                {
                    case "Rs485": r = 0; break;
                    case "Rs232": r = 2; break;
                    case "Galaxy": r = 3; break;
                    case "Dominus": r = 4; break;
                    case "Peridect": r = 5; break;
                    case "Peridect232": r = 7; break;
                    case "Cias": r = 8; break;
                    case "Adpro": r = 10; break;
                    case "SPC": r = 11; break;
                    case "BUS2": r = 12; break;
                    case "Asset": r = 13; break;
                    case "Asset_9600": r = 14; break;
                    case "Dominus3": r = 15; break;
                    // Pelco, Modbus, Mamba and GSM use the same device codes as ReadObject
                    // maps them from.
                    case "Expc": r = 64; break;
                    case "Mios": r = 80; break;
                    case "Eza": r = 81; break;
                    case "R62": r = 82; break;
                    case "VAlert": r = 83; break;
                    case "Pelco": r = 84; break;
                    case "Modbus": r = 85; break;
                    case "Mamba": r = 86; break;
                    case "GSM": r = 96; break;
                    default:
                        return;
                }
                // Writes column 3 of row Idx; for example, Galaxy at Idx 1 sends 3 to
                // 1.7.1.2.1.3.1.
                Con.SnmpSetIxneren(string.Format("1.7.1.2.1.3.{0}", Idx), r);
                return;
            }
            #endregion //BusMode

            #region BusSpeed
            if (T.Equals(typeof(BusSpeed57k6)))
            {
                int s = 0;
                // o must hold a BusSpeed57k6. A value outside the seven listed members leaves s at
                // 0, so the 1200 baud code is sent.
                switch ((BusSpeed57k6)o)
                {
                    case BusSpeed57k6.Baud1200: s = 0; break;
                    case BusSpeed57k6.Baud2400: s = 1; break;
                    case BusSpeed57k6.Baud4800: s = 2; break;
                    case BusSpeed57k6.Baud9600: s = 3; break;
                    case BusSpeed57k6.Baud19200: s = 4; break;
                    case BusSpeed57k6.Baud38400: s = 5; break;
                    case BusSpeed57k6.Baud57600: s = 6; break;
                }
                Con.SnmpSetIxneren(string.Format("1.7.1.2.1.4.{0}", Idx), s);
                return;
            }
            #endregion //BusSpeed

            #region Addr
            // The int branch sits before parity and stop bits here, unlike ReadObject. Each branch
            // tests a distinct type, so this order does not change which branch runs.
            if (T.Equals(typeof(int)))
            {

                // Addr picks the column as in ReadObject; any other Addr skips the set and reaches
                // the return below.
                switch (Addr)
                {
                    case 3:
                        // The value is sent unchanged, with no code mapping.
                        int d = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.7.1.2.1.5.{0}", Idx), d);
                        return;
                    case 6:
                        int b = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.7.1.2.1.6.{0}", Idx), b);
                        return;
                    case 11:
                        int c = (int)o;
                        Con.SnmpSetIxneren(string.Format("1.7.1.2.1.11.{0}", Idx), c);
                        return;
                }
                return;
            }
            #endregion //Addr

            #region BusParity
            if (T.Equals(typeof(BusParity)))
            {
                int pa = 0;
                // Mirrors the read table, so a written value reads back unchanged; a value outside
                // the five members leaves pa at 0, the Even code.
                switch ((BusParity)o)
                {
                    case BusParity.None: pa = 4; break;
                    case BusParity.Even: pa = 0; break;
                    case BusParity.Odd: pa = 1; break;
                    case BusParity.Mark: pa = 3; break;
                    case BusParity.Space: pa = 2; break;
                }
                Con.SnmpSetIxneren(string.Format("1.7.1.2.1.9.{0}", Idx), pa);
                return;
            }
            #endregion //BusParity

            #region BusStopBits
            if (T.Equals(typeof(BusStopBits)))
            {
                int stop = 0;
                // Codes 0, 1 and 2 mirror the read table; an unlisted value leaves stop at 0, the
                // one-stop-bit code.
                switch ((BusStopBits)o)
                {
                    case BusStopBits.StopBit1_0: stop = 0; break;
                    case BusStopBits.StopBit1_5: stop = 1; break;
                    case BusStopBits.StopBit2_0: stop = 2; break;
                }
                // Column 10 of row Idx, the same OID ReadObject queries for stop bits.
                Con.SnmpSetIxneren(string.Format("1.7.1.2.1.10.{0}", Idx), stop);

                return;
            }
            #endregion //BusStopBits
        }
        #endregion //Private/Protected Methods
    }
}
