/*
 * Adds nothing to Device2G2S03FuS; its four constructors pass straight through, so ports, PoE
 * limits and configs are inherited unchanged.
 */
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    internal class Device2G2S03F1uS : Device2G2S03FuS
    {
        public Device2G2S03F1uS() {}


        public Device2G2S03F1uS( int v )
            : base( v ) {}


        public Device2G2S03F1uS( int v, string con )
            : base( v, con ) {}


        public Device2G2S03F1uS( int v, Connection con )
            : base( v, con ) {}
    }
}
