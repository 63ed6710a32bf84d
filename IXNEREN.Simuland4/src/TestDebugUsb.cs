/*
 * Service and debug actions run against a connected device: dumping memory windows and PHY and
 * switch registers into timestamped files, sending a raw clear command, rebooting, and resetting
 * syslog or uptime settings over SNMP. Dump chooses the memory command variant and the register
 * dump format by product. Each dump method builds its own request packets, sends them through the
 * device connection and reads the reply back from the same list. ClearSyslog and ClearUptime share
 * one pattern: check a minimum firmware version and revision, then write a value derived from the
 * device MAC through an SNMP program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using IXNEREN.Simuland4.Devices;
using DeviceGenerator;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Services test
    /// </summary>
    public abstract class TestDebugUsb
    {
        /// <summary>
        /// Test dump
        /// </summary>
        /// <param name="d"></param>
        /// <param name="p"></param>
        /// <param name="v"></param>
        public static void Dump(DeviceIxneren d, ProductIxneren p, int v)
        {
            // The yyyyMMddHHmmss prefix and dash are shared by every file written in one call, so
            // the memory and register dumps of one run sort together and a later run gets new file
            // names.
            string prefix = String.Format("{0:yyyyMMddHHmmss}-", DateTime.Now);

            // COM8
            if (p == ProductIxneren.COM8)
            {
                // COM8 uses the alternate memory command byte (isOldVersion true) and the
                // raw-packet register dump that writes mem-mv16.txt; every other product uses the
                // default command byte and the register-object dump that writes mem-mv.txt.
                TestDebugUsb.DumpMem( d.Con, true, prefix);
                TestDebugUsb.DumpMarvell16(d.Con, prefix);
                return;
            }

            TestDebugUsb.DumpMem( d.Con, false, prefix);
            TestDebugUsb.DumpMarvell(d.Con, prefix);
        }

        public static void Clear(DeviceIxneren d, ProductIxneren p, int v)
        {
            List<byte> buf = new List<byte>();
            // Request layout: two command bytes, a window byte 0x80 and a 24-bit address sent high
            // byte first, so with adr 0 the packet is 37 60 80 00 00 00.
            byte[] c0 = {(byte)0x37, (byte)0x60 };
            int adr = 0;

            buf.Clear();
            buf.AddRange( c0 );
            buf.Add( (byte)0x80 );
            buf.Add( (byte)((adr >> 16) & 0xff ));
            buf.Add( (byte)((adr >>  8) & 0xff ));
            buf.Add( (byte)((adr >>  0) & 0xff ));

            d.Con.ExchangePacket( buf );
            // Same step as in DumpMem, which drops the first reply byte before treating the rest
            // as data.
            buf.RemoveAt(0);
        }

        public static void ClearSyslog(DeviceIxneren d, ProductIxneren p, int v)
        {
            // BasicIxnerenConfigRevision specific
            BasicIxnerenConfigRevision a = d.Basic as BasicIxnerenConfigRevision;
            // Version gating applies only when the basic device info is a
            // BasicIxnerenConfigRevision; otherwise the write below is attempted with no check.
            // Version and revision must both reach the minimum for the device class, so a Killer
            // at version 46 but revision 6500 returns without writing.
            if( a != null )
            {
                // for custom COM module the version is defined this way
                if( p == ProductIxneren.Killer || p == ProductIxneren.COM8 )
                {
                    if ( a.Version < 46 )
                        return;
                    if ( a.RevisionNumber < 6593 )
                        return;
                }
                else if( d is DeviceObretoDelta1 )
                {
                    if ( a.Version < 20 )
                        return;
                    if ( a.RevisionNumber < 1276 )
                        return;
                }
                else if (d is DeviceIxnerenSwitchG )
                {
                    // no limitation, COMP Switch must not be erased due to a compatibility bug
                }
                else
                {
                    if ( a.Version < 58 )
                        return;
                    if ( a.RevisionNumber < 6593 )
                        return;
                }
            }

            // it can fail if device not support it
            if ( d is DeviceIxnerenIp )
            {
                DeviceIxnerenIp n = d as DeviceIxnerenIp;
                byte[] b = new byte[4];
                // Bytes 2 to 5 of the MAC are read as one big-endian integer: on a little-endian
                // host they are reversed first, so MAC bytes 0x0A, 0x0B, 0x0C, 0x0D at those
                // positions give 0x0A0B0C0D on either branch. Devices that are not DeviceIxnerenIp
                // get no write at all.
                Array.Copy( n.Ip.Mac.MacBytes, 2, b, 0, 4 );
                if (BitConverter.IsLittleEndian)
                {
                    int s;
                    s = BitConverter.ToInt32(b.Reverse().ToArray(), 0);
                    PgmSyslogSNMP snmp = new PgmSyslogSNMP(1);
                    snmp.Write( d.Con, s );
                }
                else
                {
                    int s = BitConverter.ToInt32(b, 0);
                    PgmSyslogSNMP snmp = new PgmSyslogSNMP(1);
                    snmp.Write( d.Con, s );
                }
            }
        }

        /// <summary>
        /// SPI registry dump
        /// </summary>
        /// <param name="con"></param>
        /// <param name="sPrefix"></param>
        public static void DumpMarvell(Connection con, string sPrefix )
        {
            List<string> all = new List<string>();
            StringBuilder sb = new StringBuilder();

            // Eleven PHY addresses (0 to 10) are read, each with 32 ordinary registers 0x00 to
            // 0x1F and 32 extended registers 0xE0 to 0xFF, then switch addresses 0 to 28 with 32
            // registers each: 704 plus 928, 1632 lines in all.
            for (int a=0;a<11;a++)
            {
                //
                // PHY - ordinary 
                //
                for (int r=0;r<32;r++)
                {
                    int d = (int)new PgmRegPhy(a,r).Read(con);
                    sb.Clear();
                    // Each line is address;register;value in hex, semicolon separated, e.g.
                    // 0x03;0x1F;0xA0B1;.
                    sb.AppendFormat("0x{0:X2};0x{1:X2};0x{2:X4};",a,r,d);
                    all.Add( sb.ToString() );
                }

                //
                // PHY - extended
                //
                for (int r=0xe0;r<0xe0+32;r++)
                {
                    int d = (int)new PgmRegPhy(a,r).Read(con);
                    sb.Clear();
                    sb.AppendFormat("0x{0:X2};0x{1:X2};0x{2:X4};",a,r,d);
                    all.Add( sb.ToString() );
                }
            }

            //
            // Switch
            //

            for (int a = 0; a <= 28; a++ ) //29
                for (int r = 0; r < 32; r++) //32
                {
                    int b = (int)new PgmRegSwitch(a, r).Read(con);
                    sb.Clear();
                    sb.AppendFormat("0x{0:X2};0x{1:X2};0x{2:X4};", a, r, b);
                    all.Add(sb.ToString());
                }
            //
            // SAVE
            //

            File.WriteAllLines(sPrefix + "mem-mv.txt", all);
        }
        
        /// <summary>
        /// SPI registry dump
        /// </summary>
        /// <param name="con"></param>
        /// <param name="sPrefix"></param>
        public static void DumpMarvell16(Connection con, string sPrefix )
        {
            List<string> all = new List<string>();
            StringBuilder sb = new StringBuilder();
            // One list serves as request and reply: ExchangePacket gets the four request bytes and
            // the code then takes the value from bytes 1 and 2 of the same list.
            List<byte> b = new List<byte>();

            //
            // PHY - ordinary 
            //
            // LAN87-xx
            for (int reg = 00; reg < 32; reg++)
            {
                b.Clear();
                b.Add(0x55);
                b.Add(0x19);
                b.Add(0x00);
                b.Add((byte)reg);

                con.ExchangePacket(b);

                // A reply shorter than 3 bytes ends this register loop; in the nested loops below
                // it ends only the current port, and the next port is still tried.
                if (b.Count() < 3)
                    break;

                // The value is big-endian: reply bytes 0x12 and 0x34 give 0x1234.
                int v = (b[1] << 8) | b[2];
                sb.Clear();
                sb.AppendFormat("LAN87xx;0x{0:X2};0x{1:X4};", reg, v);
                all.Add(sb.ToString());
            }
            // PHY-00 1-11 ports
            // PHY-01 M001 module x PHY
            // PHY-03 M011 module x PHY (IXNEREN-FXM only)
            foreach (byte phy in new byte[] { 16, 17, 19 })
            {
                // Three PHY selectors (16, 17, 19) times ports 0 to 13 times 32 registers gives at
                // most 1344 requests.
                for (int pt = 00; pt <= 13; pt++)
                {
                    for (int reg = 00; reg < 32; reg++)
                    {
                        b.Clear();
                        b.Add(0x55);
                        b.Add(phy);
                        b.Add((byte)pt);
                        b.Add((byte)reg);

                        con.ExchangePacket(b);

                        if (b.Count() < 3)
                            break;

                        int v = (b[1] << 8) | b[2];
                        sb.Clear();
                        // Format arguments are reordered so the selector leads: selector 17, port
                        // 2, register 5 and value 0x1234 give PHY11;0x02;0x05;0x1234;.
                        sb.AppendFormat("PHY{3:X2};0x{0:X2};0x{1:X2};0x{2:X4};", pt, reg, v,phy);
                        all.Add(sb.ToString());
                    }
                }
            }

            // Switch reads use request byte 0x53 with selectors 0x80, 0x81 and 0x83 and ports 0x10
            // to 0x1C (13 ports), at most 1248 requests.
            foreach (byte sw in new byte[] { 0x80, 0x81, 0x83 })
            {
                for (int pt = 0x10; pt <= 0x1C; pt++)
                {
                    for (int reg = 00; reg < 32; reg++)
                    {
                        b.Clear();
                        b.Add(0x53);
                        b.Add(sw);
                        b.Add((byte)pt);
                        b.Add((byte)reg);

                        con.ExchangePacket(b);
                        if (b.Count() < 3)
                            break;

                        int v = (b[1] << 8) | b[2];
                        sb.Clear();
                        sb.AppendFormat("SW{3:X2};0x{0:X2};0x{1:X2};0x{2:X4};", pt, reg, v, sw);
                        all.Add(sb.ToString());
                    }
                }
            }

            //
            // SAVE
            //

            File.WriteAllLines(sPrefix + "mem-mv16.txt", all);
        }
        
        /// <summary>
        /// Memory windows dump
        /// </summary>
        /// <param name="con"></param>
        /// <param name="isOldVersion"></param>
        /// <param name="sPrefix"></param>
        public static void DumpMem(Connection con, bool isOldVersion, string sPrefix)
        {
            //
            // Get memory windows
            //

            List<byte> b = new List<byte>();
            List<byte> buf = new List<byte>();
            // The second command byte is 0xC0 by default and 0x40 when isOldVersion is set; all
            // four windows below reuse this pair.
            byte[] c0 = {(byte)0x37, (byte)0xC0 };

            if( isOldVersion )
                c0[1] = 0x40;

            //
            // Win 1
            //

            buf.Clear();
            // Each window is read in 16-byte blocks: the packet carries the command pair, the
            // window byte and the block address as three bytes high first. The first reply byte is
            // dropped, and anything other than exactly 16 remaining bytes stops that window early
            // while keeping what was already collected. Window 0x80 spans 0x0000 to 0xFFFF: 4096
            // requests, at most 64 KiB.
            for (int adr = 0; adr < 0x10000; adr += 0x10)
            {
                b.Clear();
                b.AddRange( c0 );
                b.Add((byte)0x80);
                b.Add((byte)((adr >> 16) & 0xff));
                b.Add((byte)((adr >> 8) & 0xff));
                b.Add((byte)((adr >> 0) & 0xff));

                con.ExchangePacket(b);
                b.RemoveAt(0);

                // Terminate?
                if (b.Count != 16)
                    break;

                buf.AddRange( b );
            }

            // The file is written even when the first reply was short, in which case it is empty.
            File.WriteAllBytes( sPrefix+ "mem-sram.bin", buf.ToArray());

            //
            // Win 7F
            //

            buf.Clear();
            // The end bound 0xFE18C4 is not a multiple of 16, so the last request starts at
            // 0xFE18C0 and still asks for a full 16-byte block: 13 requests, at most 208 bytes.
            for (int adr = 0xFE1800; adr < 0xFE18C4; adr += 0x10)
            {
                b.Clear();
                b.AddRange(c0);
                b.Add((byte)0x7F);
                b.Add((byte)((adr >> 16) & 0xff));
                b.Add((byte)((adr >> 8) & 0xff));
                b.Add((byte)((adr >> 0) & 0xff));

                con.ExchangePacket(b);
                b.RemoveAt(0);

                // Terminate?
                if (b.Count != 16)
                    break;

                buf.AddRange(b);
            }

            File.WriteAllBytes(sPrefix + "mem-macb.bin", buf.ToArray());

            //
            //  Win 00
            //

            buf.Clear();
            // 0x07D000 to 0x07FFFF is 0x3000 bytes: 768 requests, at most 12 KiB.
            for (int adr = 0x07D000; adr < 0x080000; adr += 0x10)
            {
                b.Clear();
                b.AddRange(c0);
                b.Add((byte)0x00);
                b.Add((byte)((adr >> 16) & 0xff));
                b.Add((byte)((adr >> 8) & 0xff));
                b.Add((byte)((adr >> 0) & 0xff));

                con.ExchangePacket(b);
                b.RemoveAt(0);

                // Terminate?
                if (b.Count != 16)
                    break;

                buf.AddRange(b);
            }

            File.WriteAllBytes(sPrefix + "mem-flash.bin", buf.ToArray());

            //
            // Win 50
            //

            buf.Clear();
            // 0x00000 to 0x1FFFF: 8192 requests, at most 128 KiB.
            for (int adr = 0; adr < 0x20000; adr += 0x10)
            {
                b.Clear();
                b.AddRange(c0);
                b.Add((byte)0x50);
                b.Add((byte)((adr >> 16) & 0xff));
                b.Add((byte)((adr >> 8) & 0xff));
                b.Add((byte)((adr >> 0) & 0xff));

                con.ExchangePacket(b);
                b.RemoveAt(0);

                // Terminate?
                if (b.Count != 16)
                    break;

                buf.AddRange(b);
            }

            File.WriteAllBytes(sPrefix + "mem-dram.bin", buf.ToArray());
        }

        // HW Doboot
        internal static void DoBoot(DeviceIxneren d, ProductIxneren p, int v)
        {
            // With no device nothing is sent; otherwise PgmDoBoot is written with true over the
            // device connection.
            if( d != null )
            {
                new PgmDoBoot().Write(d.Con, true );
            }
        }

        internal static void ClearUptime(DeviceIxneren d, ProductIxneren p, int v)
        {
            // BasicIxnerenConfigRevision specific
            BasicIxnerenConfigRevision a = d.Basic as BasicIxnerenConfigRevision;
            // The thresholds follow the same scheme as ClearSyslog but with higher minimums, and
            // there is no exception for DeviceIxnerenSwitchG.
            if( a != null )
            {
                // for custom COM module the version is defined this way
                if( p == ProductIxneren.Killer || p == ProductIxneren.COM8 )
                {
                    // Minimums: Killer and COM8 need version 50 and revision 7674,
                    // DeviceObretoDelta1 needs 22 and 1515, all others need 60 and 7223, and both
                    // values must pass.
                    if ( a.Version < 50 )
                        return;
                    if ( a.RevisionNumber < 7674 )
                        return;
                }
                else if( d is DeviceObretoDelta1 )
                {
                    if ( a.Version < 22 )
                        return;
                    if ( a.RevisionNumber < 1515 )
                        return;
                }
                else
                {
                    if ( a.Version < 60 )
                        return;
                    if ( a.RevisionNumber < 7223 )
                        return;
                }
            }

            // it can fail if device not support it
            if ( d is DeviceIxnerenIp )
            {
                DeviceIxnerenIp n = d as DeviceIxnerenIp;
                byte[] b = new byte[4];
                // Same MAC-derived integer as in ClearSyslog, here written through PgmSntpSNMP
                // with argument 0x0A.
                Array.Copy( n.Ip.Mac.MacBytes, 2, b, 0, 4 );
                if (BitConverter.IsLittleEndian)
                {
                    int s;
                    s = BitConverter.ToInt32(b.Reverse().ToArray(), 0);                
                    PgmSntpSNMP snmp = new PgmSntpSNMP(0x0A);
                    snmp.Write( d.Con, s );
                }
                else
                {
                    int s = BitConverter.ToInt32(b, 0);
                    PgmSntpSNMP snmp = new PgmSntpSNMP(0x0A);
                    snmp.Write( d.Con, s );
                }
            }
        }
    }
}
