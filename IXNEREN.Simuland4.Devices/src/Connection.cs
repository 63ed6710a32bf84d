/*
 * Abstract base for device links. NewConnection picks a subclass from the connection string.
 * Subclasses override the byte-array WritePacket and ReadPacket, and the list overloads and both
 * ExchangePacket overloads route through those two. Cache handlers added with AddCacheList are
 * consulted in insertion order by ReadCache and WriteCache. Setting IsConnected restarts the clock
 * behind IdleTime, so Connect and Disconnect both reset it. The SNMP members return null here and
 * do work only where a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using ShareIxneren.Interfaces;

namespace IXNEREN.Simuland4.Devices
{
    public abstract class Connection
    {
        public DevProtocol ProtocolDetected;
        public bool sim4FastTest;
        public bool sim4SkipPublic;
        public bool SnmpMios;
        private bool _isConnected;

        private DateTime _connectionStartTime;
        private DevProtocol? _forcedProtocol;
        public bool SkipSnmp;

        public string snmp2comunity = "read";
        public string snmp3user = "master";
        public string snmp3auth = "mastermaster";
        public IXNEREN.Share.Snmp3AuthProtocols snmp3authProto = Share.Snmp3AuthProtocols.SHA1;
        public IXNEREN.Share.Snmp3PrivProtocols snmp3privProto = Share.Snmp3PrivProtocols.AES128;
        public string snmp3priv = "mastermaster";
        public string MiosId = "";

        /// <summary>
        /// Ordered cache handlers; the first handler that accepts a query or an answer ends the
        /// search.
        /// </summary>
        protected List<CacheConBase> Caches = new List<CacheConBase>();

        #region CacheConnectionQuery

        /// <summary>
        /// Returns true as soon as one cache reports a hit for the query bytes in list. Returns
        /// false when no cache is registered or none hits.
        /// </summary>
        protected bool ReadCache(List<byte> list)
        {
            foreach (CacheConBase b in Caches)
            {
                if (b.ReadCache(list))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Offers the query/answer pair to each cache in turn and stops after the first that
        /// reports it stored the pair, so the pair lands in at most one cache.
        /// </summary>
        protected void WriteCache(byte[] qq, byte[] aa)
        {
            foreach (CacheConBase b in Caches)
            {
                if (b.WriteCache(qq, aa))
                    return;
            }
        }

        public void ClearCache()
        {
            foreach (CacheConBase b in Caches)
            {
                b.ClearCache();
            }
        }

        public void ClearCacheList()
        {
            Caches.Clear();
        }

        public void AddCacheList(CacheConBase c)
        {
            Caches.Add(c);
        }

        #endregion

        public Connection()
        {
            IsConnected = false;
        }
        
        public static Connection NewConnection(string s)
        {
            // Strings starting with COM, in any letter case, go to the USB connection; anything
            // else not prefixed NEW_ is treated as an Ethernet address.
            if (s.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                return new UsbIxnerenConnection(s);
            }

            if (s.StartsWith("NEW_", StringComparison.OrdinalIgnoreCase))
            {
                // This overload has no credentials to pass on, so NEW_ strings are rejected with
                // the current file and line in the message.
                throw new NotImplementedException("File: " + new StackTrace(true).GetFrame(0).GetFileName() + "\r\nLine: " + new StackTrace(true).GetFrame(0).GetFileLineNumber());
            }
            return new EthIxnerenConnection(s);
        }

        public static Connection NewConnection(string s, IAuthenticationPasswords auth)
        {
            if (s.StartsWith("NEW_", StringComparison.OrdinalIgnoreCase))
            {
                // Replace removes every occurrence of NEW_, not only the prefix, before the rest
                // is handed over together with the credentials. COM strings are not special-cased
                // in this overload and become EthIxnerenConnection.
                return new NewEthIxnerenConnection(s.Replace("NEW_", ""), auth);
            }
            return new EthIxnerenConnection(s);
        }

        

        public virtual string ConString
        {
            get
            {
                return "";
            }
        }

        public virtual bool IsConnected 
        {
            get {  return _isConnected; }

            // Every assignment, even of the same value, restarts the idle timer.
            protected set
            {
                _isConnected = value;
                ResetIdleTimer();
            }
        }

        protected void ResetIdleTimer()
        {
            _connectionStartTime = DateTime.Now;
        }

        public virtual void Connect(DevProtocol? protocol = null)
        {
            IsConnected = true;
            // A null argument leaves any earlier forced protocol in place; only a non-null value
            // replaces it.
            if(protocol != null)
                ForcedProtocol = protocol;
        }

        public virtual void Disconnect()
        {
            IsConnected = false;
        }

        protected virtual void WritePacket(byte[] data)
        {
            throw new NotImplementedException();
        }

        protected virtual void ReadPacket(out byte[] data)
        {
            data = null;
        }

        public virtual void WritePacket(List<byte> list)
        {
            WritePacket(list.ToArray());
        }

        /// <summary>
        /// Needs a subclass override of the byte-array ReadPacket: the base version yields null,
        /// and the List constructor throws ArgumentNullException on null.
        /// </summary>
        public virtual void ReadPacket(out List<byte> list)
        {
            byte[] data;
            ReadPacket(out data);
            list = new List<byte>(data);
        }

        /// <summary>
        /// The same list carries the request in and the reply out. It is cleared and refilled in
        /// place so callers holding the reference see the answer.
        /// </summary>
        public virtual void ExchangePacket(List<byte> list)
        {
            WritePacket(list);
            List<byte> rv;
            ReadPacket(out rv);
            list.Clear();
            list.AddRange(rv);
        }
        
        public virtual byte[] ExchangePacket(byte[] array)
        {
            WritePacket(array);
            byte[] rv;
            ReadPacket(out rv);
            return rv;
        }

        /// <summary>
        /// Folds every byte through UpdateChecksum, starting from 0; an empty array yields 0. For
        /// the single byte 0x01 the result is 0x5e.
        /// </summary>
        protected static int CalcChecksum(byte[] data)
        {
            int checksum = 0;

            for (int i = 0; i < data.Length; i++)
            {
                UpdateChecksum(ref checksum, data[i]);
            }
            return checksum;
        }

        protected static void UpdateChecksum(ref int checksum, byte data)
        {
            // XORs the byte into the low bits, then shifts right eight times, XORing 0x8c whenever
            // the bit shifted out was 1. Starting below 256, the value stays within 0..255. Trace
            // for checksum 0 and byte 0x01: 0x01, 0x8c, 0x46, 0x23, 0x9d, 0xc2, 0x61, 0xbc, 0x5e.
            checksum = checksum ^ data;
            for (int i = 0; i < 8; i++)
            {
                if ((checksum & 0x01) == 0x01)
                {
                    checksum = (checksum >> 1) ^ 0x8c;
                }
                else
                {
                    checksum = (checksum >> 1);
                }
            }
        }

        /// <summary>
        /// Measured from the last IsConnected assignment, which the constructor also makes, using
        /// local wall-clock time.
        /// </summary>
        public TimeSpan IdleTime
        {
            get { return System.DateTime.Now.Subtract(_connectionStartTime); }
        }

        public DevProtocol? ForcedProtocol 
        {
            get { return _forcedProtocol;  }
            set { _forcedProtocol = value; }
        }
        
        public virtual object SnmpSet(string moid, object obj)
        {
            return null;
        }

        public virtual object SnmpGet(string moid, object obj)
        {
            return null;
        }

        public virtual object SnmpSetIxneren(string moid, object obj)
        {
            return null;
        }

        public virtual object SnmpGetIxneren(string moid, object obj)
        {
            return null;
        }

        public virtual Simuland4.SnmpSharpNet.VbCollection SnmpGet(Simuland4.SnmpSharpNet.VbCollection vb_list) {
            return null;
        }

        public virtual Simuland4.SnmpSharpNet.VbCollection SnmpGetNext(Simuland4.SnmpSharpNet.VbCollection vb_list)
        {
            return null;
        }
    }
}
