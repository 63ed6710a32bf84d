/*
 * Builds the MODBUS Slave branch of the event-code tree from register counts in ec rather than
 * from configurations. Coils, 16-bit holding registers and 32-bit holding pairs share the register
 * field in bits 23..16, separated by the base values 0, 128 and 192. Coils expand into modes and,
 * for Direct, an active level, while holding entries expand into Direct and Change modes. Each
 * level ORs its field into the parent's bytes so leaves hold the full code, and the branch is
 * added even when every count is zero.
 */
namespace IXNEREN.Projects
{
    public static class Em_CreateInModbusSlave
    {
        public static void ModbusSlave(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem tim = new Em_TreeItem();
            tim.Desc = "MODBUS Slave";
            tim.SubDesc = "REGISTER";
            // val is the Modbus slave source code for the top byte.
            tim.Byte4 = new Em_Byte4(msb: 31, lsb: 24, val: 23);

            // The first byte is the same for all lines 
            byte[] bb = tim.Byte4.GetBytes();

            Em_Byte4 bt = new Em_Byte4(23, 16, 0);
            // Coil i gets index i and the 1-based label i+1, so the first coil is COIL 1 at index
            // 0.
            for (int i = 0; i < ec.Modbus_slaveBitRegs_cnt; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);

                itm.Desc = string.Format( "COIL {0} (0x)",i+1 );
                tim.SubItems.Add(itm);
                RegisterCoil( itm, ec, bbr );
            }

            for (int i= 0; i < ec.Modbus_slaveWordRegs_cnt; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                // Single holding registers start at index 128, so the third one is HOLDING 3 at
                // 130.
                bt.Val = i+128;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);

                itm.Desc = string.Format("HOLDING {0} (4x) (16bit)", i + 1);
                tim.SubItems.Add(itm);
                RegisterHolding( itm, ec, bbr );
            }

            // 32-bit entries pair adjacent holding registers, so n word registers give n-1 pairs
            // starting at index 192. With 3 registers the entries are HOLDING 2, 1 at 192 and
            // HOLDING 3, 2 at 193, and with 0 or 1 registers there are none.
            for (int i = 0; i < ec.Modbus_slaveWordRegs_cnt - 1; i++)
            {
                Em_TreeItem itm = new Em_TreeItem();
                bt.Val = i + 192;
                byte[] bbr = bt.GetBytes();
                Em_Byte4.OrBytes(bbr, bb);

                itm.Desc = string.Format("HOLDING {0}, {1} (4x) (32bit)", i + 2, i + 1);
                tim.SubItems.Add(itm);
                RegisterHolding( itm, ec, bbr );
            }
            tr.SubItems.Add( tim );
        }

        /// <summary>
        /// Coil modes follow the MIOS digital modes: Close 0, Open 1, Direct 2 as a branch and
        /// Change 3 as a leaf, here with no flag controlling Change.
        /// </summary>
        private static void RegisterCoil( Em_TreeItem tim, Em_Common ec, byte[] bb )
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bt = new Em_Byte4( 15, 8, 0 );

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Bytes = b;
            itm.Desc = "Close";
            tim.SubItems.Add( itm );

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Open";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 2;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Direct";
            tim.SubItems.Add(itm);
            RegisterCoilDirect( itm, ec, b );

            itm = new Em_TreeItem();
            bt.Val = 3;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Change";
            tim.SubItems.Add(itm);
        }

        private static void RegisterCoilDirect( Em_TreeItem tim, Em_Common ec, byte[] bb )
        {
            tim.SubDesc = "ACTIVE";
            Em_Byte4 bt = new Em_Byte4( 7, 0, 0 );

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes( b, bb );
            itm.Bytes = b;
            itm.Desc = "Closed";
            tim.SubItems.Add( itm );

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Opened";
            tim.SubItems.Add(itm);
        }

        /// <summary>
        /// Holding entries get only modes 2 and 3. Direct branches into RegisterHoldingDirect, and
        /// Change is a leaf.
        /// </summary>
        private static void RegisterHolding(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            Em_Byte4 bt = new Em_Byte4(15, 8, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 2;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Desc = "Direct";
            tim.SubItems.Add(itm);
            RegisterHoldingDirect(itm, ec, b);

            itm = new Em_TreeItem();
            bt.Val = 3;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Change";
            tim.SubItems.Add(itm);
        }

        /// <summary>
        /// Adds the leaves Non-zero 0, Zero 1 and Value 2 in bits 7..0. For example, the first
        /// 32-bit pair with Direct and Value has the fields 23, 192, 2, 2.
        /// </summary>
        private static void RegisterHoldingDirect(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            Em_Byte4 bt = new Em_Byte4(7, 0, 0);

            Em_TreeItem itm = new Em_TreeItem();
            bt.Val = 0;
            byte[] b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Non-zero";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 1;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Zero";
            tim.SubItems.Add(itm);

            itm = new Em_TreeItem();
            bt.Val = 2;
            b = bt.GetBytes();
            Em_Byte4.OrBytes(b, bb);
            itm.Bytes = b;
            itm.Desc = "Value";
            tim.SubItems.Add(itm);
        }
    }
}
