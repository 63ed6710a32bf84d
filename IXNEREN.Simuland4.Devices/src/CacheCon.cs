/*
 * Caches two-byte register values under keys taken from request bytes, so a repeated read can be
 * answered without another exchange. A caller first offers a request list to ReadCache. On a hit
 * the list is rewritten in place into a reply and true is returned; on a miss the list is left
 * untouched. After a real exchange, the caller passes the request and reply to WriteCache, which
 * records the values; a write-type request also stores the values it carries. ClearCache
 * invalidates every entry, the base class never hits, and the three subclasses differ only in
 * opcode bytes and table shape.
 */
using System.Collections.Generic;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class CacheConBase
    {
        /// <summary>
        /// Calls the virtual ClearCache, which runs the subclass override. C# runs derived field
        /// initializers before this base constructor body, so the subclass arrays already exist
        /// when the override walks them.
        /// </summary>
        public CacheConBase()
        {
            ClearCache();
        }

        public virtual bool ReadCache(List<byte> list)
        {
            return false;
        }
        public virtual bool WriteCache(byte[] qq, byte[] aa)
        {
            return false;
        }
        public virtual void ClearCache()
        {
        }
    }

    public class Phy6SCacheCon : CacheConBase
    {
        /// <summary>
        /// Entries are indexed as [phy, mdsel, reg] from request bytes 1 to 3, so phy must be 0-3,
        /// mdsel 0-15 and reg 0-31; any other value makes the array access throw
        /// IndexOutOfRangeException. Valid marks which slots hold data, and PhyReg1 and PhyReg2
        /// hold the two value bytes of each slot.
        /// </summary>
        bool[, ,] Valid = new bool[4, 16, 32];
        byte[, ,] PhyReg1 = new byte[4, 16, 32];
        byte[, ,] PhyReg2 = new byte[4, 16, 32];

        public override bool ReadCache(List<byte> list)
        {
            // Only requests whose first byte is 0x51 are looked up, and any other opcode is a
            // miss. On this path the list must hold at least four bytes.
            if (list[0] == 0x51)
            {
                int phy = list[1];
                int mdsel = list[2];
                int reg = list[3];
                if (!Valid[phy, mdsel, reg])
                {
                    return false;
                }
                // On a hit the request is replaced by a three-byte reply: a leading 0x00, then the
                // two stored bytes, which is the same layout WriteCache accepts. Example: request
                // 51 01 02 03 with stored bytes 0A 0B becomes 00 0A 0B.
                list.Clear();
                list.Add(0x00);
                list.Add(PhyReg1[phy, mdsel, reg]);
                list.Add(PhyReg2[phy, mdsel, reg]);
                return true;
            }
            return false;
        }
        public override bool WriteCache(byte[] qq, byte[] aa)
        {
            // A 0x51 request is cached only when the reply starts with 0x00; a reply with any
            // other leading byte leaves the slot as it was. Reply bytes 1 and 2 become the cached
            // values.
            if (qq[0] == 0x51 && aa[0] == 0x00)
            {
                int phy = qq[1];
                int mdsel = qq[2];
                int reg = qq[3];

                Valid[phy, mdsel, reg] = true;
                PhyReg1[phy, mdsel, reg] = aa[1];
                PhyReg2[phy, mdsel, reg] = aa[2];
                return true;
            }
            // For a 0x50 request the values come from request bytes 4 and 5, so the reply is not
            // read. This path marks the slot valid but still reaches return false; true is
            // returned only for a cached 0x51 reply.
            if (qq[0] == 0x50)
            {
                int phy = qq[1];
                int mdsel = qq[2];
                int reg = qq[3];

                Valid[phy, mdsel, reg] = true;
                PhyReg1[phy, mdsel, reg] = qq[4];
                PhyReg2[phy, mdsel, reg] = qq[5];
            }
            return false;
        }
        public override void ClearCache()
        {
            // Only the Valid flags are reset. The old bytes stay in PhyReg1 and PhyReg2 but cannot
            // be read until WriteCache marks the slot valid again.
            for (int phy = 0; phy < Valid.GetLength(0); phy++)
            {
                for (int mdsel = 0; mdsel < Valid.GetLength(1); mdsel++)
                {
                    for (int reg = 0; reg < Valid.GetLength(2); reg++)
                    {
                        Valid[phy, mdsel, reg] = false;
                    }
                }
            }
        }
    }

    public class PhyBbCacheCon : CacheConBase
    {
        /// <summary>
        /// Same scheme as Phy6SCacheCon with a smaller middle dimension, so mode must be 0-7.
        /// </summary>
        bool[,,] Valid = new bool[4, 8, 32];
        byte[,,] PhyReg1 = new byte[4, 8, 32];
        byte[,,] PhyReg2 = new byte[4, 8, 32];

        public override bool ReadCache(List<byte> list)
        {
            if (list[0] == 0x51)
            {
                int phy = list[1];
                int mode = list[2];
                int reg = list[3];
                if (!Valid[phy,mode,reg])
                {
                    return false;
                }
                list.Clear();
                list.Add(0x00);
                list.Add(PhyReg1[phy, mode, reg]);
                list.Add(PhyReg2[phy, mode, reg]);
                return true;
            }
            return false;
        }
        public override bool WriteCache(byte[] qq, byte[] aa)
        {
            if (qq[0] == 0x51 && aa[0] == 0x00)
            {
                int phy = qq[1];
                int mode = qq[2];
                int reg = qq[3];

                Valid[phy, mode, reg] = true;
                PhyReg1[phy, mode, reg] = aa[1];
                PhyReg2[phy, mode, reg] = aa[2];
                return true;
            }
            if (qq[0] == 0x50)
            {
                int phy = qq[1];
                int mode = qq[2];
                int reg = qq[3];

                Valid[phy, mode, reg] = true;
                PhyReg1[phy, mode, reg] = qq[4];
                PhyReg2[phy, mode, reg] = qq[5];
            }
            return false;
        }
        public override void ClearCache()
        {
            for (int phy = 0; phy < Valid.GetLength(0); phy++)
            {
                for (int mode = 0; mode < Valid.GetLength(1); mode++)
                {
                    for (int reg = 0; reg < Valid.GetLength(2); reg++)
                    {
                        Valid[phy, mode, reg] = false;
                    }
                }
            }
        }

    }

    public class PhyCacheCon : CacheConBase
    {
        /// <summary>
        /// Keyed by two bytes only, [phy, reg], each 0-31. Opcode 0x43 is looked up, and 0x42
        /// carries its values in request bytes 3 and 4.
        /// </summary>
        bool[,] Valid = new bool[32,32];
        byte[,] PhyReg1 = new byte[32,32];
        byte[,] PhyReg2 = new byte[32,32];

        public override bool ReadCache(List<byte> list)
        {
            if (list[0] == 0x43)
            {
                int phy = list[1];
                int reg = list[2];
                if (!Valid[phy, reg])
                {
                    return false;
                }
                list.Clear();
                list.Add(0x00);
                list.Add(PhyReg1[phy, reg]);
                list.Add(PhyReg2[phy, reg]);
                return true;
            }
            return false;
        }
        public override bool WriteCache(byte[] qq, byte[] aa)
        {
            // Same acceptance rule as the three-index caches, shifted one byte left: reply byte 0
            // must be 0x00, and request bytes 1 and 2 choose the slot.
            if (qq[0] == 0x43 && aa[0] == 0x00)
            {
                int phy = qq[1];
                int reg = qq[2];
                Valid[phy, reg] = true;
                PhyReg1[phy, reg] = aa[1];
                PhyReg2[phy, reg] = aa[2];
                return true;
            }
            if (qq[0] == 0x42)
            {
                int phy = qq[1];
                int reg = qq[2];
                Valid[phy, reg] = true;
                PhyReg1[phy, reg] = qq[3];
                PhyReg2[phy, reg] = qq[4];
            }
            return false;
        }
        public override void ClearCache()
        {
            for (int phy = 0; phy < Valid.GetLength(0); phy++)
            {
                for (int reg = 0; reg < Valid.GetLength(1); reg++)
                {
                    Valid[phy, reg] = false;
                }
            }
        }
    }
}
