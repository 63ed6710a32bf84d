/*
 * Builds the EXPC-BIN node: 4 in bits 31–24, with 15 devices of eight points each coded in bits
 * 23–16. Every point gets digital-mode items in bits 15–8: Close, Open, Direct and, when
 * ec.Expcbin_enable_change is set, Change. Direct branches into Closed and Opened leaves in bits
 * 7–0. Each level ORs the parent's bytes into its own.
 */
using IXNEREN.Simuland4.Devices;
using SimulandFileConverter;
using System.Text;

namespace IXNEREN.Projects
{
	public static class Em_CreateInExp
    {
		public static void Exp(Em_TreeItem tr, Em_Common ec)
		{
            Em_TreeItem trExp = new Em_TreeItem();
			tr.SubItems.Add(trExp);
			trExp.Desc = string.Format("EXPC-BIN");
			trExp.SubDesc = "CHANNEL";
			trExp.Byte4 = new Em_Byte4(31, 24, 4); // 仕様書Exp : 31-24
            byte[] bbExp = trExp.Byte4.GetBytes();

			Em_Byte4 b447Sub = new Em_Byte4(23, 16, 0);

			for (int i = 0; i < 15; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					Em_TreeItem trlist = new Em_TreeItem();
					trExp.SubItems.Add(trlist);
					switch (j)
					{
						case 6: trlist.Desc = string.Format("DEV{0}/TAMPER", i + 1); break;
						case 7: trlist.Desc = string.Format("DEV{0}/ACTIVE", i + 1); break;
						default: trlist.Desc = string.Format("DEV{0}/IN{1}", i + 1, j + 1); break;
					}

					// Points are numbered densely as i * 8 + j, giving 0 to 119. For example,
					// DEV2/IN3 (i = 1, j = 2) is 10, and DEV15/ACTIVE is 119. Slots 6 and 7 of
					// each device are TAMPER and ACTIVE, so only IN1–IN6 exist.
					b447Sub.Val = (i * 8 + j);
					byte[] bblist = b447Sub.GetBytes();
					Em_Byte4.OrBytes(bblist, bbExp);
					DigitalMode(trlist, ec, bblist);
				}
			}
		}

		private static void DigitalMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "DIGITAL MODE";

            Em_Byte4 b447Sys = new Em_Byte4(15, 8, 0);

            Em_TreeItem trClose = new Em_TreeItem();
            tim.SubItems.Add(trClose);
            b447Sys.Val = 0;
            byte[] bbClose = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbClose, bb);

            trClose.Bytes = bbClose;
            trClose.Desc = "Close";

            Em_TreeItem trOpen = new Em_TreeItem();
            tim.SubItems.Add(trOpen);
            b447Sys.Val = 1;
            byte[] bbOpen = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbOpen, bb);

            trOpen.Bytes = bbOpen;
            trOpen.Desc = "Open";

            Em_TreeItem trDirect = new Em_TreeItem();
            tim.SubItems.Add(trDirect);
            b447Sys.Val = 2;
            byte[] bbDirect = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbDirect, bb);

            // Direct has no Bytes of its own; only its Closed and Opened children carry codes, in
            // bits 7–0.
            trDirect.Desc = "Direct";
            DigitalModeDirect(trDirect, ec, bbDirect);

            // Change (3) is created only when the flag is set. With the flag off, each point has
            // three mode items instead of four.
            if (ec.Expcbin_enable_change)
            {
                Em_TreeItem trChange = new Em_TreeItem();
                tim.SubItems.Add(trChange);
                b447Sys.Val = 3;
                byte[] bbChange = b447Sys.GetBytes();
                Em_Byte4.OrBytes(bbChange, bb);

                trChange.Bytes = bbChange;
                trChange.Desc = "Change";
            }
        }

		private static void DigitalModeDirect(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            Em_Byte4 b447Sys = new Em_Byte4(7, 0, 0);

            Em_TreeItem trClosed = new Em_TreeItem();
            tim.SubItems.Add(trClosed);
            b447Sys.Val = 0;
            byte[] bbClosed = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbClosed, bb);

            trClosed.Bytes = bbClosed;
            trClosed.Desc = "Closed";

            Em_TreeItem trOpened = new Em_TreeItem();
            tim.SubItems.Add(trOpened);
            b447Sys.Val = 1;
            byte[] bbOpened = b447Sys.GetBytes();
            Em_Byte4.OrBytes(bbOpened, bb);

            trOpened.Bytes = bbOpened;
            trOpened.Desc = "Opened";
        }
    }
}
