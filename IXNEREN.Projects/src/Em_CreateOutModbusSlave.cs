/*
 * Adds the MODBUS Slave branch, whose register items share one 23, 16 field split into ranges:
 * discrete inputs from 0, 16-bit input registers from 128 and 32-bit register pairs from 192. The
 * counts come from Modbus_slaveBitRegs_cnt and Modbus_slaveWordRegs_cnt on the shared Em_Common.
 * Discrete inputs get four set and reset modes, both register kinds get a single Write value mode,
 * and only these mode items carry Bytes.
 */
using System;
using System.Text;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutModbusSlave
    {
        public static void ModbusSlave(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem root = new Em_TreeItem(); root.Desc = "MODBUS Slave"; root.SubDesc = "REGISTER";
            root.Byte4 = new Em_Byte4(31, 24, (int)StaticCode.OutSource.MODBUS_MASTER);
            Byte[] o = root.Byte4.GetBytes();
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);
            for (int i = 0; i < ec.Modbus_slaveBitRegs_cnt; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                b4.Val = i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.Desc = String.Format("DISCRETE IN {0} (1x)", i + 1);
                root.SubItems.Add(ti);
                RegisterCoil(ti, ec, b);
            }
            for (int i = 0; i < ec.Modbus_slaveWordRegs_cnt; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                // Word registers start at 128, so INPUT 1 (3x) stores 128 and INPUT 5 stores 132.
                b4.Val = 128 + i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.Desc = String.Format("INPUT {0} (3x) (16bit)", i + 1);
                root.SubItems.Add(ti);
                RegisterHolding(ti, ec, b);
            }
            // Each 32-bit entry pairs neighbouring word registers, giving one pair fewer than
            // registers. With 4 registers i runs from 0 to 2, and i = 0 stores 192 and is shown as
            // INPUT 2, 1. With no word registers the bound is -1 and the loop adds nothing.
            for (int i = 0; i < ec.Modbus_slaveWordRegs_cnt - 1; i++)
            {
                Em_TreeItem ti = new Em_TreeItem();
                b4.Val = 192 + i;
                Byte[] b = b4.GetBytes();
                Em_Byte4.OrBytes(b, o);
                ti.Desc = String.Format("INPUT {0}, {1} (3x) (32bit)", i + 2, i + 1);
                root.SubItems.Add(ti);
                // The 32-bit pairs reuse RegisterHolding, so they offer the same single Write
                // value mode as the 16-bit registers.
                RegisterHolding(ti, ec, b);
            }
            tr.SubItems.Add(root);
        }

        /// <summary>
        /// Builds four Modbus_slaveModeCoilReg mode leaves for one discrete input, each ORed with
        /// the register bytes passed in.
        /// </summary>
        static void RegisterCoil(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.Modbus_slaveModeCoilReg.SetOnly;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "Set only";
            tim.SubItems.Add(subti0);
            Em_TreeItem subti1 = new Em_TreeItem(); b4.Val = (int)StaticCode.Modbus_slaveModeCoilReg.ResetOnly;
            Byte[] bb1 = b4.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            subti1.Bytes = bb1;
            subti1.Desc = "Reset only";
            tim.SubItems.Add(subti1);
            Em_TreeItem subti2 = new Em_TreeItem(); b4.Val = (int)StaticCode.Modbus_slaveModeCoilReg.SetReset;
            Byte[] bb2 = b4.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            subti2.Bytes = bb2;
            subti2.Desc = "Set/Reset";
            tim.SubItems.Add(subti2);
            Em_TreeItem subti3 = new Em_TreeItem(); b4.Val = (int)StaticCode.Modbus_slaveModeCoilReg.ResetSet;
            Byte[] bb3 = b4.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            subti3.Bytes = bb3;
            subti3.Desc = "Reset/Set";
            tim.SubItems.Add(subti3);
        }

        static void RegisterHolding(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 b4 = new Em_Byte4(15, 8, 0);
            Em_TreeItem subti0 = new Em_TreeItem(); b4.Val = (int)StaticCode.Modbus_slaveModeHoldingReg.WriteValue;
            Byte[] bb0 = b4.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            subti0.Bytes = bb0;
            subti0.Desc = "Write value";
            tim.SubItems.Add(subti0);
        }
    }
}
