/*
 * Describes one row of the inputs table from index values passed to the constructor. Only
 * InputValue gets an OID: column 12 under the entry OID, followed by the encoded input name and
 * both module numbers.
 */
using System.Text;
using IXNEREN.Devices;
using IXNEREN.Simuland4.SnmpSharpNet;

namespace IXNEREN.Simuland4.Devices
{
    public class InputsEntry : EntryConfigNewItem
    {
        private static readonly string _oidBase_inputsEntry = $"{_oidBase}.20.2.1.1";

        public InputsEntry(string inputNameIndex, int ifModuleIndex, int ioModuleAddr)
            : base(_oidBase_inputsEntry)
        {
            InputNameIndex = new RWItem<string>() { Value = inputNameIndex };
            IfModuleIndex = new RWItem<int>() { Value = ifModuleIndex };
            IoModuleAddr = new RWItem<int>() { Value = ioModuleAddr };
            InputValue = new RWItem<int>()
            {
                Oid = new Oid(OidCreator(inputNameIndex, ifModuleIndex, ioModuleAddr, 12))
            };
        }

        /// <summary>
        /// Builds entry.column.length.bytes.ifModuleIndex.ioModuleAddr. For example, name "AB",
        /// ifModuleIndex 2, ioModuleAddr 5 and column 12 give the suffix .12.2.65.66.2.5, the same
        /// length-then-ASCII layout that GetIndexes uses for strings.
        /// </summary>
        private string OidCreator(string inputNameIndex, int ifModuleIndex, int ioModuleAddr, int item_oid)
        {
            var strb = new StringBuilder();

            strb.Append($"{_oidBase_inputsEntry}.{item_oid}.");

            var labelOid = new System.Text.ASCIIEncoding().GetBytes(inputNameIndex);
            strb.Append($"{labelOid.Length}.");
            strb.Append(string.Join(".", labelOid));

            strb.Append($".{ifModuleIndex}.{ioModuleAddr}");

            return strb.ToString();
        }

        public RWItem<string> InputNameIndex { get; set; }

        [ValueDoNotDisplay]
        public RWItem<int> IfModuleIndex { get; set; }

        public RWItem<int> IoModuleAddr { get; set; }

        public RWItem<int> InputValue { get; set; }
    }
}
