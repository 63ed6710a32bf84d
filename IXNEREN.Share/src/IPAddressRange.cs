using System.Net;

namespace IXNEREN.Share
{
    /// <summary>
    /// An inclusive range of addresses of one family, compared byte by byte.
    /// </summary>
    public class IPAddressRange
    {
        public IPAddressRange(IPAddress lower, IPAddress upper)
        {
            Lower = lower;
            Upper = upper;
        }

        public IPAddress Lower { get; private set; }
        public IPAddress Upper { get; private set; }

        /// <summary>
        /// False for an address of another family than the range.
        /// </summary>
        public bool IsInRange(IPAddress address)
        {
            if (address.AddressFamily != Lower.AddressFamily)
                return false;
            return Compare(address.GetAddressBytes(), Lower.GetAddressBytes()) >= 0
                && Compare(address.GetAddressBytes(), Upper.GetAddressBytes()) <= 0;
        }

        static int Compare(byte[] a, byte[] b)
        {
            for (int i = 0; i < a.Length && i < b.Length; i++)
                if (a[i] != b[i])
                    return a[i].CompareTo(b[i]);
            return a.Length.CompareTo(b.Length);
        }
    }
}
