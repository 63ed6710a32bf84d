/*
 * Adds the MODBUS Master branch with one slot per IEvent_ModbusSlotTable config. Slots are
 * numbered by list position through the 23, 16 pair, labelled through C_Label, and keep their
 * config in Cfg. Each slot has five ModeDigital leaves, the mode going through the 15, 8 pair and
 * ORed with the slot bytes, so a leaf holds source, slot and mode together.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutModbusMaster
    {
        public static void ModbusMaster(Em_TreeItem tr, Em_Common ec)
        {
            IKey[] ev = ec.Cfgs.Where(w => w is IEvent_ModbusSlotTable).ToArray();
            // The root is added even when no slot configs exist, leaving it without children.
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "MODBUS Master"; root.SubDesc = "SLOT";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.MODBUS_SLAVE);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < ev.Length; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                // Slot i is the position in the filtered list, so the second slot config stores 1.
                b4.Val = i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.DescPrefix = C_Label.GetPrefix(ev[i]);
                ti.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, ev[i]);
                ti.Cfg = ev[i];
                root.SubItems.Add(ti);
                Mode(ti, ec, b);
            }
            tr.SubItems.Add(root);
        }

        /// <summary>
        /// The slot item gets no Bytes; the five mode items are the leaves, Write value included.
        /// </summary>
        static void Mode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.ModeDigital.SetOnly;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "Set only";
            tim.SubItems.Add(subti0);
            Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = (int)StaticCode.ModeDigital.ResetOnly;
            Byte[] bb1 = b4.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            subti1.Bytes = bb1;
            subti1.Desc = "Reset only";
            tim.SubItems.Add(subti1);
            Em_TreeItem subti2 = new Em_TreeItem(); b4.Val = (int)StaticCode.ModeDigital.SetReset;
            Byte[] bb2 = b4.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            subti2.Bytes = bb2;
            subti2.Desc = "Set/Reset";
            tim.SubItems.Add(subti2);
            Em_TreeItem subti3 = new Em_TreeItem(); b4.Val = (int)StaticCode.ModeDigital.ResetSet;
            Byte[] bb3 = b4.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            subti3.Bytes = bb3;
            subti3.Desc = "Reset/Set";
            tim.SubItems.Add(subti3);
            Em_TreeItem subti4 = new Em_TreeItem(); b4.Val = (int)StaticCode.ModeDigital.WriteValue;
            Byte[] bb4 = b4.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            subti4.Bytes = bb4;
            subti4.Desc = "Write value";
            tim.SubItems.Add(subti4);
        }
    }
}
