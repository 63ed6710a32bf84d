/*
 * Builds the ElFar branch of a tree of Em_TreeItem nodes. Each leaf's Bytes hold a four-byte code
 * assembled from bit fields that follow the leaf's path through the tree. Elfar creates the
 * channel node and its SYSTEM, fence and dry-contact children. Mode, LineZone and Input add the
 * next level, and State, Status, StatusFull and StatusInput add the leaves. Each level sets its
 * own field in an Em_Byte4, takes its bytes and ORs in the bytes passed down from the parent, so a
 * leaf carries every field from bits 31–24 down to bits 7–0. In this branch only the leaves are
 * given Bytes; the nodes above them only group and label.
 */
using System.Text;
using System.Windows;

namespace IXNEREN.Projects
{
	public static class Em_CreateInElfar
	{
		/// <summary>
		/// Adds one ElFar node under tr, holding 21 in bits 31–24. Its children are one SYSTEM
		/// node, 32 fences and 32 dry contacts, added in that order.
		/// </summary>
		public static void Elfar(Em_TreeItem tr, Em_Common ec)
		{
			// ELFAR
			Em_TreeItem trELFAR_line = new Em_TreeItem();
			tr.SubItems.Add(trELFAR_line);
			trELFAR_line.Desc = "ElFar";
			trELFAR_line.SubDesc = "CHANNEL";
			trELFAR_line.Byte4 = new Em_Byte4(31, 24, 21);
			// This holds only the channel field, and every child below ORs it into its own bytes.
			byte[] bELFARline = trELFAR_line.Byte4.GetBytes();

			// One Em_Byte4 for bits 23–16 is reused for every child. Val is reassigned before each
			// GetBytes call so that each child reads the value for its own index. The values used
			// are SYSTEM 0xFF, fences 0–31 and dry contacts 64–95.
			Em_Byte4 b44Elfar32Cnt = new Em_Byte4(23, 16, 0);

			// SYSTEM
			Em_TreeItem trList7 = new Em_TreeItem();
			trELFAR_line.SubItems.Add(trList7);
			trList7.Desc = string.Format("SYSTEM");
			// SYSTEM takes 0xFF, the highest 8-bit value, which keeps it apart from the fence
			// (0–31) and dry-contact (64–95) numbers.
			b44Elfar32Cnt.Val = 0xff;
			byte[] bb20List7 = b44Elfar32Cnt.GetBytes();
			Em_Byte4.OrBytes(bb20List7, bELFARline);

			Mode(trList7, ec, bb20List7);

			// ZONE
			for (int i = 0; i < 32; i++)
			{
				Em_TreeItem trELFAR = new Em_TreeItem();
				trELFAR_line.SubItems.Add(trELFAR);
				trELFAR.Desc = string.Format("Fence {0}", i);

				// Fence labels and codes both start at 0. For example, "Fence 5" gives 21 in bits
				// 31–24 and 5 in bits 23–16.
				b44Elfar32Cnt.Val = i;
				byte[] bbELFARline32 = b44Elfar32Cnt.GetBytes();
				Em_Byte4.OrBytes(bbELFARline32, bELFARline);

				LineZone(trELFAR, ec, bbELFARline32);
			}


			for (int i = 0; i < 32; i++)
			{
				Em_TreeItem trList = new Em_TreeItem();
				trELFAR_line.SubItems.Add(trList);
				// Dry contacts are labelled from 1 but coded from 64, so "Dry contact 1" is 64 and
				// "Dry contact 32" is 95.
				trList.Desc = string.Format("Dry contact {0}", i + 1);

				b44Elfar32Cnt.Val = 64 + i;
				byte[] bbList32 = b44Elfar32Cnt.GetBytes();
				Em_Byte4.OrBytes(bbList32, bELFARline);

				Input(trList, ec, bbList32);
			}
		}

		/// <summary>
		/// Adds the SYSTEM items in bits 15–8. Connection (0xA0) gets the four State leaves. Main
		/// communication, Weather, System reset, Keep alive and Request for active (0xA8–0xAC) each
		/// get the two Status leaves. Codes 0xA1–0xA7 are not created.
		/// </summary>
		private static void Mode(Em_TreeItem tim, Em_Common ec, byte[] bb)
		{
			tim.SubDesc = "MODE";
			Em_Byte4 b447Sub = new Em_Byte4(15, 8, 0);

			Em_TreeItem trConnection = new Em_TreeItem();
			tim.SubItems.Add(trConnection);
			trConnection.Desc = string.Format("Connection");
			b447Sub.Val = 0xA0;
			byte[] bbAction = b447Sub.GetBytes();
			Em_Byte4.OrBytes(bbAction, bb);
			State(trConnection, ec, bbAction);

			Em_TreeItem trMainCom = new Em_TreeItem();
			tim.SubItems.Add(trMainCom);
			trMainCom.Desc = string.Format("Main communication");
            b447Sub.Val = 0xA8;
			byte[] bbErr = b447Sub.GetBytes();
			Em_Byte4.OrBytes(bbErr, bb);

			Status(trMainCom, ec, bbErr);

            Em_TreeItem trWeather = new Em_TreeItem();
            tim.SubItems.Add(trWeather);
            trWeather.Desc = string.Format("Weather");
            b447Sub.Val = 0xA9;
            byte[] bbWeather = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbWeather, bb);

            Status(trWeather, ec, bbWeather);

            Em_TreeItem trRest = new Em_TreeItem();
            tim.SubItems.Add(trRest);
            trRest.Desc = string.Format("System reset");
            b447Sub.Val = 0xAA;
            byte[] bbRest = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbRest, bb);

            Status(trRest, ec, bbRest);

            #region "COMMAND"
            Em_TreeItem trKeepAlive = new Em_TreeItem();
            tim.SubItems.Add(trKeepAlive);
            trKeepAlive.Desc = string.Format("Keep alive");
            b447Sub.Val = 0xAB;
            byte[] bbKeepAlive = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbKeepAlive, bb);

            Status(trKeepAlive, ec, bbKeepAlive);

            Em_TreeItem trReqest = new Em_TreeItem();
            tim.SubItems.Add(trReqest);
            trReqest.Desc = string.Format("Request for active");
            b447Sub.Val = 0xAC;
            byte[] bbReqest = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbReqest, bb);

            Status(trReqest, ec, bbReqest);
            #endregion
        }

		private static void LineZone(Em_TreeItem tim, Em_Common ec, byte[] bb)
		{
			tim.SubDesc = "LINE / ZONE";
			Em_Byte4 b447Sub = new Em_Byte4(15, 8, 0);
            #region "StatusLine 0"
            for (int i = 0; i < 57; i++)
            {
                Em_TreeItem trLine = new Em_TreeItem();
                tim.SubItems.Add(trLine);
                // Labels are one-based while codes are zero-based, so "0 / 1" is 0 and "0 / 57" is
                // 56.
                trLine.Desc = string.Format("0 / {0}", i + 1);

                b447Sub.Val = i;
                byte[] bbLine = b447Sub.GetBytes();
                Em_Byte4.OrBytes(bbLine, bb);

                // For example, Fence 2, point "0 / 3", Alarm gives a leaf whose fields read 21, 2,
                // 2 and 0, from bits 31–24 down to bits 7–0.
                StatusFull(trLine, ec, bbLine);
            }
            #endregion "LINE"

            #region "StatusLine 0"
            Em_TreeItem trLine57 = new Em_TreeItem();
            tim.SubItems.Add(trLine57);
            trLine57.Desc = string.Format("0 / Check");
            b447Sub.Val = 57;
            byte[] bbLine57 = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbLine57, bb);
            
            Status(trLine57, ec, bbLine57);
            #endregion
            
            #region "StatusLine 1"
            for (int i = 0; i < 57; i++)
            {
                Em_TreeItem trLine = new Em_TreeItem();
                tim.SubItems.Add(trLine);
                trLine.Desc = string.Format("1 / {0}", i + 1);

                b447Sub.Val = 64 + i;
                byte[] bbLine = b447Sub.GetBytes();
                Em_Byte4.OrBytes(bbLine, bb);

                StatusFull(trLine, ec, bbLine);
            }
            #endregion "LINE"

            #region "StatusLine 1"
            Em_TreeItem trLine121 = new Em_TreeItem();
            tim.SubItems.Add(trLine121);
            trLine121.Desc = string.Format("1 / Check");
            b447Sub.Val = 121;
            byte[] bbLine121 = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbLine121, bb);

            Status(trLine121, ec, bbLine121);
            #endregion "ZONE"

            #region "StatusD1"
            // Codes 122–124 are skipped. Tamper, Voltage and Communication take the last three
            // values below 128, where the dry-contact inputs begin.
            Em_TreeItem trLineD1 = new Em_TreeItem();
            tim.SubItems.Add(trLineD1);
            trLineD1.Desc = string.Format("Tamper");
            b447Sub.Val = 125;
            byte[] bbLineD1 = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbLineD1, bb);

            Status(trLineD1, ec, bbLineD1);
            #endregion "StatusTmp"

            #region "StatusInDc"
            Em_TreeItem trLineInDc = new Em_TreeItem();
            tim.SubItems.Add(trLineInDc);
            trLineInDc.Desc = string.Format("Voltage");
            b447Sub.Val = 126;
            byte[] bbLineInDc = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbLineInDc, bb);

            Status(trLineInDc, ec, bbLineInDc);
            #endregion "StatusInDc"

            #region "StatusCom"
            Em_TreeItem trLineCom = new Em_TreeItem();
            tim.SubItems.Add(trLineCom);
            trLineCom.Desc = string.Format("Communication");
            b447Sub.Val = 127;
            byte[] bbLineCom = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbLineCom, bb);

            Status(trLineCom, ec, bbLineCom);
            #endregion "StatusCom"
        }

		/// <summary>
		/// Adds the items of one dry contact. Input 1–12 are coded 128–139 in bits 15–8 and get the
		/// Open, Fail and Close leaves, and Communication at 159 gets Alarm and Normal. Codes
		/// 140–158 are not created.
		/// </summary>
		private static void Input(Em_TreeItem tim, Em_Common ec, byte[] bb)
		{
			tim.SubDesc = "MODE";
			Em_Byte4 b447Sub = new Em_Byte4(15, 8, 0);

            #region "StatusLine 0"
            for (int i = 0; i < 12; i++)
            {
                Em_TreeItem trLine = new Em_TreeItem();
                tim.SubItems.Add(trLine);
                trLine.Desc = string.Format("Input {0}", i + 1);

                b447Sub.Val = 128 + i;
                byte[] bbLine = b447Sub.GetBytes();
                Em_Byte4.OrBytes(bbLine, bb);

                StatusInput(trLine, ec, bbLine);
            }
            #endregion "LINE"

            #region "StatusCom"
            Em_TreeItem trLineCom = new Em_TreeItem();
            tim.SubItems.Add(trLineCom);
            trLineCom.Desc = string.Format("Communication");
            b447Sub.Val = 159;
            byte[] bbLineCom = b447Sub.GetBytes();
            Em_Byte4.OrBytes(bbLineCom, bb);

            Status(trLineCom, ec, bbLineCom);
            #endregion "StatusCom"
        }

		/// <summary>
		/// Adds the Connection leaves in bits 7–0: True 0, False 1, Direct 2 and Change 3.
		/// </summary>
		private static void State(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "State";
            Em_Byte4 bb449Exp8 = new Em_Byte4(7, 0, 0);

            Em_TreeItem trStateT = new Em_TreeItem();
            tim.SubItems.Add(trStateT);
            bb449Exp8.Val = 0;
            byte[] bbStateT = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStateT, bb);
            trStateT.Bytes = bbStateT;
            trStateT.Desc = "True";

            Em_TreeItem trStateF = new Em_TreeItem();
            tim.SubItems.Add(trStateF);
            bb449Exp8.Val = 1;
            byte[] bbStateF = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStateF, bb);
            trStateF.Bytes = bbStateF;
            trStateF.Desc = "False";

            Em_TreeItem trStateD = new Em_TreeItem();
            tim.SubItems.Add(trStateD);
            bb449Exp8.Val = 2;
            byte[] bbStateD = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStateD, bb);
            trStateD.Bytes = bbStateD;
            trStateD.Desc = "Direct";

            Em_TreeItem trStateC = new Em_TreeItem();
            tim.SubItems.Add(trStateC);
            bb449Exp8.Val = 3;
            byte[] bbStateC = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStateC, bb);
            trStateC.Bytes = bbStateC;
            trStateC.Desc = "Change";
        }

		/// <summary>
		/// Adds two leaves in bits 7–0: Alarm 0 and Normal 2. Value 1 is left out here; StatusFull
		/// uses it for Fail, so Alarm and Normal keep the same codes in both methods.
		/// </summary>
		private static void Status(Em_TreeItem tim, Em_Common ec, byte[] bb)
		{
			tim.SubDesc = "Status";
            Em_Byte4 bb449Exp8 = new Em_Byte4(7, 0, 0);

			Em_TreeItem trStatusAlarm = new Em_TreeItem();
			tim.SubItems.Add(trStatusAlarm);
			bb449Exp8.Val = 0;
			byte[] bbStatusAlarm = bb449Exp8.GetBytes();
			Em_Byte4.OrBytes(bbStatusAlarm, bb);
			trStatusAlarm.Bytes = bbStatusAlarm;
			trStatusAlarm.Desc = string.Format("Alarm");

			Em_TreeItem trStatusNormal = new Em_TreeItem();
            tim.SubItems.Add(trStatusNormal);
            bb449Exp8.Val = 2;
            byte[] bbStatusNormal = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusNormal, bb);
            trStatusNormal.Bytes = bbStatusNormal;
            trStatusNormal.Desc = string.Format("Normal");
        }

        private static void StatusFull(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "Status";
            Em_Byte4 bb449Exp8 = new Em_Byte4(7, 0, 0);

            Em_TreeItem trStatusAlarm = new Em_TreeItem();
            tim.SubItems.Add(trStatusAlarm);
            bb449Exp8.Val = 0;
            byte[] bbStatusAlarm = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusAlarm, bb);
            trStatusAlarm.Bytes = bbStatusAlarm;
            trStatusAlarm.Desc = string.Format("Alarm");

            Em_TreeItem trStatusFailed = new Em_TreeItem();
            tim.SubItems.Add(trStatusFailed);
            bb449Exp8.Val = 1;
            byte[] bbStatusFailed = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusFailed, bb);
            trStatusFailed.Bytes = bbStatusFailed;
            trStatusFailed.Desc = string.Format("Fail");

            Em_TreeItem trStatusNormal = new Em_TreeItem();
            tim.SubItems.Add(trStatusNormal);
            bb449Exp8.Val = 2;
            byte[] bbStatusNormal = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusNormal, bb);
            trStatusNormal.Bytes = bbStatusNormal;
            trStatusNormal.Desc = string.Format("Normal");
        }

        /// <summary>
        /// Adds Open 0, Fail 1 and Close 2, the same three codes as StatusFull under different
        /// labels.
        /// </summary>
        private static void StatusInput(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "Status";
            Em_Byte4 bb449Exp8 = new Em_Byte4(7, 0, 0);

            Em_TreeItem trStatusOpen = new Em_TreeItem();
            tim.SubItems.Add(trStatusOpen);
            bb449Exp8.Val = 0;
            byte[] bbStatusOpen = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusOpen, bb);
            trStatusOpen.Bytes = bbStatusOpen;
            trStatusOpen.Desc = string.Format("Open");

            Em_TreeItem trStatusFailed = new Em_TreeItem();
            tim.SubItems.Add(trStatusFailed);
            bb449Exp8.Val = 1;
            byte[] bbStatusFailed = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusFailed, bb);
            trStatusFailed.Bytes = bbStatusFailed;
            trStatusFailed.Desc = string.Format("Fail");

            Em_TreeItem trStatusNormal = new Em_TreeItem();
            tim.SubItems.Add(trStatusNormal);
            bb449Exp8.Val = 2;
            byte[] bbStatusNormal = bb449Exp8.GetBytes();
            Em_Byte4.OrBytes(bbStatusNormal, bb);
            trStatusNormal.Bytes = bbStatusNormal;
            trStatusNormal.Desc = string.Format("Close");
        }
    }
 }
