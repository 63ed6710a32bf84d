/*
 * A slot with a byte buffer and a module. The constructor creates both, so neither starts null.
 */
namespace IXNEREN.Projects
{
    public class Em_SlotIn : Em_Base
    {
        private Em_Bytes _Bytes;
        public Em_Bytes Bytes
        {
            get { return _Bytes; }
            // Only this class and derived classes can replace the buffer.
            protected set
            {
                _Bytes = value;
                DoPropertyChanged("Bytes");
            }
        }
        private Em_Mod _Module;
        public Em_Mod Module
        {
            get { return _Module; }
            set
            {
                _Module = value;
                DoPropertyChanged("Module");
            }
        }

        public Em_SlotIn()
        {
            // The buffer holds four bytes and the module defaults to a serial one; callers may
            // swap Module later.
            Bytes = new Em_Bytes(4);
            Module = new Em_ModSerial();
        }
    }
}
