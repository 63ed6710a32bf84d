/*
 * Builds the MODBUS Master branch of the event-code tree, with one node per Modbus slot table
 * configuration, indexed in bits 23..16 from 0. Each slot gets modes in bits 15..8 and states in
 * bits 7..0, and every level ORs its field into the parent's bytes, so leaves carry the whole
 * code. A flag in ec decides whether mode 0 is a single leaf or a branch of value states. The
 * branch is added even when no slot configuration exists.
 */
using IXNEREN.Simuland4.Devices;
using System.Linq;

namespace IXNEREN.Projects
{
    public static class Em_CreateInModbusMaster
    {
        public static void ModbusMaster(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] cfgs = ec.Cfgs.Where(w => w is IEvent_ModbusSlotTable).ToArray();

            Em_TreeItem tim = new Em_TreeItem();
            tim.Desc = "MODBUS Master";
            tim.SubDesc = "SLOT";
            // val is the Modbus master source code for the top byte.
            tim.Byte4 = new Em_Byte4(msb: 31, lsb: 24, val: 24);

            // The first byte is the same for all lines 
            byte[] mios_bb = tim.Byte4.GetBytes();

            Em_Byte4 bt = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < cfgs.Length; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bb = bt.GetBytes();
                Em_Byte4.OrBytes(bb, mios_bb);

                itm.DescPrefix = C_Label.GetPrefix(cfgs[i]);
                itm.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, cfgs[i]);
                itm.Cfg = cfgs[i];
                tim.SubItems.Add(itm);
                Mode(itm, ec, bb);
            }
            tr.SubItems.Add(tim);
        }

        private static void Mode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bt = new Em_Byte4(15, 8, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            // With the flag off, mode 0 is a leaf named Value change. With it on, mode 0 becomes
            // Value without Bytes, and ValueState adds the leaves On Change 0 and On Readed 1
            // beneath it.
            if (!ec.ModbusMaster_valueOnReadedEvent)
            {
                itm.Bytes = b;
                itm.Desc = "Value change";
                tim.SubItems.Add(itm);
            }
            else
            {
                itm.Desc = "Value";
                tim.SubItems.Add(itm);
                ValueState(itm, ec, b);
            }

            // Mode 1 is always a branch, and its leaves come from SlotState.
            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Slot active";
            tim.SubItems.Add(itm);
            SlotState(itm, ec, b);
        }

        /// <summary>
        /// Used only when the flag is on, and fills bits 7..0 under mode 0.
        /// </summary>
        private static void ValueState(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "Value state";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "On Change";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "On Readed";
            tim.SubItems.Add(itm);
        }

        /// <summary>
        /// The states here are True 0, False 1 and Change 3, and value 2 is not added. For example,
        /// slot 1 with Slot active and Change gives the fields 24, 1, 1, 3.
        /// </summary>
        private static void SlotState(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "Slot state";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "True";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "False";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 3;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Change";
            tim.SubItems.Add(itm);
        }
    }
}
