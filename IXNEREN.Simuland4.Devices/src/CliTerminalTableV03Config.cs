/*
 * Adds a Timeout whose declared maximum is 31 * 24 * 60 * 60 = 2,678,400, the number of seconds in
 * 31 days; no minimum is declared.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class CliTerminalTableV03Config : CliTerminalTableV02Config
    {
        [Order(40)]
        [ValueMaxValue(31 * 24 * 60 * 60)]
        public int Timeout
        {
            get { return (int)ReadProperty(() => Timeout); }
            set { WriteProperty(() => Timeout, value); }
        }
    }
}
