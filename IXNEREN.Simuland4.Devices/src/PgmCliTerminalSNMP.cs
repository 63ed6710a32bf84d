/*
 * Reads and writes terminal settings in an SNMP table where Id, a CliTerminalCmd value, picks the
 * column and the row is "10" followed by Idx as text. Strings pass through unchanged, the enable
 * flag maps to 1 for true and 2 for false, and the SSL status is a plain int. An Id not listed
 * reads as null and writes nothing.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    internal class PgmCliTerminalSNMP : PgmIndexProtocol
    {
        public PgmCliTerminalSNMP(int id, int idx)
        : base(id, idx)
        {
        }

        protected override object ReadObject()
        {
            switch (Id)
            {
               case (int)CliTerminalCmd.TerminalHostname:
                case (int)CliTerminalCmd.TerminalEnableSsl:
                  string ss="";
                    // The row part is built by string concatenation, not addition: Idx 3 gives
                    // .103 and Idx 12 gives .1012.
                    ss = (string)Con.SnmpGetIxneren(String.Format("1.8.20.11.1.{0}.10{1}",Id,Idx), ss);
                    return ss;
                case (int)CliTerminalCmd.TerminalEnable:
                    int n = 0;
                    n = (int)Con.SnmpGetIxneren(String.Format("1.8.20.11.1.{0}.10{1}", Id, Idx), n);
                    // Only 1 reads as true; 2 or any other value reads as false.
                    return n==1;
               case (int)CliTerminalCmd.TerminalSslStatus:
                    int n2 = 0;
                    n2 = (int)Con.SnmpGetIxneren(String.Format("1.8.20.11.1.{0}.10{1}", Id, Idx), n2);
                    return n2;
           }
          return null;
        }

        protected override void WriteObject(object o)
        {
            switch (Id)
            {
                case (int)CliTerminalCmd.TerminalHostname:
                case (int)CliTerminalCmd.TerminalEnableSsl:
                    string s = (string)o;
                    Con.SnmpSetIxneren(String.Format("1.8.20.11.1.{0}.10{1}", Id, Idx), s);
                    return;
                case (int)CliTerminalCmd.TerminalEnable:
                    bool n = (bool)o;
                    Con.SnmpSetIxneren(String.Format("1.8.20.11.1.{0}.10{1}", Id, Idx), n ? 1 : 2);
                    return;
               case (int)CliTerminalCmd.TerminalSslStatus:
                    int n2 = (int)o;
                    Con.SnmpSetIxneren(String.Format("1.8.20.11.1.{0}.10{1}", Id, Idx), n2);
                    return;
             }
       }
    }
}
