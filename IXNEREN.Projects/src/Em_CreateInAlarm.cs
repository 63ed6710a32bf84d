/*
 * Builds the ALARM branch of a selection tree of event codes, with one channel per alarm
 * configuration found in the shared Em_Common. Alarm adds the group node and calls AlarmMode for
 * each channel. AlarmMode adds the mode nodes and, for modes 0 to 6, calls AlarmModeStates to add
 * eight state leaves. At each level an Em_Byte4 with its own leading argument pair (31,24; 23,16;
 * 15,8; 7,0) yields bytes that are ORed with the parent's bytes and passed down, so a leaf's Bytes
 * carry group, channel, mode and state together. Flags on Em_Common decide which modes appear.
 */
using System;
using System.Linq;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Projects
{
    /// <summary>
    /// Create externals controller events for configuration															 
    /// </summary>
    public static class Em_CreateInAlarm
    {
        /// <summary>
        /// Create and add tree item for Alarm  
        /// </summary>
        //#################################################################################################
        public static void Alarm(Em_TreeItem tr, Em_Common ec)
        {
            // Only configurations that implement IEvent_Alarm become channels, and their order in
            // Cfgs fixes each channel's index.
            IKey[] arr = ec.Cfgs.Where((w) => (w is IEvent_Alarm)).ToArray();
            // With no alarm configurations the ALARM node is not added to tr at all, rather than
            // being added empty.
            if (arr.Length == 0) { return; }
            Em_TreeItem it = new Em_TreeItem();

            it.Desc = "ALARM";
            it.SubDesc = "CHANNEL";
            // Group value 2 marks every code under this node, and bb0 is the group part that each
            // channel ORs in.
            it.Byte4 = new Em_Byte4(31, 24, 2);
            Byte[] bb0 = it.Byte4.GetBytes();
            // One Em_Byte4 is reused for all channels; Val is set just before each GetBytes call,
            // so every channel takes its own index.
            Em_Byte4 b4 = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < arr.Length; i++)
            {
                Em_TreeItem itc = new Em_TreeItem();
                // The channel index is the position in arr, not a property of the config: with
                // three alarm configs the channels get 0, 1 and 2.
                b4.Val = i;
                Byte[] bb1 = b4.GetBytes();
                // After this call bb1 combines group and channel, and it is what AlarmMode
                // receives as the parent bytes.
                Em_Byte4.OrBytes(bb1, bb0);
                itc.DescPrefix = C_Label.GetPrefix(arr[i]);
                itc.DescLabel = C_Label.GetLabel(ec.DevMet.Labels, arr[i]);
                itc.Cfg = arr[i];
                it.SubItems.Add(itc);
                // The channel node is already in the tree; AlarmMode fills its SubItems in place.
                AlarmMode(itc, ec, bb1);
            }
            // The group node is attached to tr only after all its channels are filled.
            tr.SubItems.Add(it);
        }
        //#################################################################################################
        private static void AlarmMode(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "MODE";
            // Mode values fill the third level; the parent bytes bb already carry group and
            // channel.
            Em_Byte4 mode = new Em_Byte4(15, 8, 0);

            Em_TreeItem im0 = new Em_TreeItem();
            mode.Val = 0;
            Byte[] bb0 = mode.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            // Modes 0 to 3 are always offered, and they get no Bytes of their own because a state
            // still has to be picked below them.
            im0.Desc = "State is";
            tim.SubItems.Add(im0);
            AlarmModeStates(im0, ec, bb0);
            Em_TreeItem im1 = new Em_TreeItem();
            mode.Val = 1;
            Byte[] bb1 = mode.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Desc = "State is not";
            tim.SubItems.Add(im1);
            AlarmModeStates(im1, ec, bb1);
            Em_TreeItem im2 = new Em_TreeItem();
            mode.Val = 2;
            Byte[] bb2 = mode.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Desc = "Direct is";
            tim.SubItems.Add(im2);
            AlarmModeStates(im2, ec, bb2);
            Em_TreeItem im3 = new Em_TreeItem();
            mode.Val = 3;
            Byte[] bb3 = mode.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Desc = "Direct is not";
            tim.SubItems.Add(im3);
            AlarmModeStates(im3, ec, bb3);
            // Modes 4 and 5 are offered only when Ezs_enable_change is set.
            if (ec.Ezs_enable_change == true)
            {
                Em_TreeItem im4 = new Em_TreeItem();
                mode.Val = 4;
                Byte[] bb4 = mode.GetBytes();
                Em_Byte4.OrBytes(bb4, bb);
                im4.Desc = "Change is";
                tim.SubItems.Add(im4);
                AlarmModeStates(im4, ec, bb4);
            }
            if (ec.Ezs_enable_change == true)
            {
                Em_TreeItem im5 = new Em_TreeItem();
                mode.Val = 5;
                Byte[] bb5 = mode.GetBytes();
                Em_Byte4.OrBytes(bb5, bb);
                im5.Desc = "Change is not";
                tim.SubItems.Add(im5);
                AlarmModeStates(im5, ec, bb5);
            }
            // Mode 6 needs change enabled and state-and-value disabled, so it never appears
            // together with modes 8 to 11.
            if ((ec.Ezs_enable_change == true) && (ec.Ezs_enable_stateAndValue == false))
            {
                Em_TreeItem im6 = new Em_TreeItem();
                mode.Val = 6;
                Byte[] bb6 = mode.GetBytes();
                Em_Byte4.OrBytes(bb6, bb);
                im6.Desc = "Change";
                tim.SubItems.Add(im6);
                AlarmModeStates(im6, ec, bb6);
            }
            // Modes 8 to 11 are leaves that store Bytes directly and get no state children; mode 7
            // is never produced by this method.
            if (ec.Ezs_enable_stateAndValue == true)
            {
                Em_TreeItem im8 = new Em_TreeItem();
                mode.Val = 8;
                Byte[] bb8 = mode.GetBytes();
                Em_Byte4.OrBytes(bb8, bb);
                im8.Bytes = bb8;
                im8.Desc = "State direct";
                tim.SubItems.Add(im8);
            }
            if (ec.Ezs_enable_stateAndValue == true)
            {
                Em_TreeItem im9 = new Em_TreeItem();
                mode.Val = 9;
                Byte[] bb9 = mode.GetBytes();
                Em_Byte4.OrBytes(bb9, bb);
                im9.Bytes = bb9;
                im9.Desc = "State change";
                tim.SubItems.Add(im9);
            }
            if (ec.Ezs_enable_stateAndValue == true)
            {
                Em_TreeItem im10 = new Em_TreeItem();
                mode.Val = 10;
                Byte[] bb10 = mode.GetBytes();
                Em_Byte4.OrBytes(bb10, bb);
                im10.Bytes = bb10;
                im10.Desc = "Value direct";
                tim.SubItems.Add(im10);
            }
            if (ec.Ezs_enable_stateAndValue == true)
            {
                Em_TreeItem im11 = new Em_TreeItem();
                mode.Val = 11;
                Byte[] bb11 = mode.GetBytes();
                Em_Byte4.OrBytes(bb11, bb);
                im11.Bytes = bb11;
                im11.Desc = "Value change";
                tim.SubItems.Add(im11);
            }
        }
        //#################################################################################################
        private static void AlarmModeStates(Em_TreeItem tim, Em_Common ec, Byte[] bb)
        {
            tim.SubDesc = "ACTIVE";
            // States fill the last level, so each leaf's Bytes combine all four parts; for example
            // channel 1, mode 2 (Direct is), state 4 (Alarm) is the OR of group 2, channel 1, mode
            // 2 and state 4.
            Em_Byte4 state = new Em_Byte4(7, 0, 0);

            // All eight states, 0 to 7, are added under every mode node this method is called for,
            // with no flag checks.
            Em_TreeItem im0 = new Em_TreeItem();
            state.Val = 0;
            Byte[] bb0 = state.GetBytes();
            Em_Byte4.OrBytes(bb0, bb);
            im0.Bytes = bb0;
            im0.Desc = "Sabotage (short)";
            tim.SubItems.Add(im0);
            Em_TreeItem im1 = new Em_TreeItem();
            state.Val = 1;
            Byte[] bb1 = state.GetBytes();
            Em_Byte4.OrBytes(bb1, bb);
            im1.Bytes = bb1;
            im1.Desc = "Low Resistance";
            tim.SubItems.Add(im1);
            Em_TreeItem im2 = new Em_TreeItem();
            state.Val = 2;
            Byte[] bb2 = state.GetBytes();
            Em_Byte4.OrBytes(bb2, bb);
            im2.Bytes = bb2;
            im2.Desc = "Normal";
            tim.SubItems.Add(im2);
            Em_TreeItem im3 = new Em_TreeItem();
            state.Val = 3;
            Byte[] bb3 = state.GetBytes();
            Em_Byte4.OrBytes(bb3, bb);
            im3.Bytes = bb3;
            im3.Desc = "High Resistance";
            tim.SubItems.Add(im3);
            Em_TreeItem im4 = new Em_TreeItem();
            state.Val = 4;
            Byte[] bb4 = state.GetBytes();
            Em_Byte4.OrBytes(bb4, bb);
            im4.Bytes = bb4;
            im4.Desc = "Alarm";
            tim.SubItems.Add(im4);
            Em_TreeItem im5 = new Em_TreeItem();
            state.Val = 5;
            Byte[] bb5 = state.GetBytes();
            Em_Byte4.OrBytes(bb5, bb);
            im5.Bytes = bb5;
            im5.Desc = "Failure";
            tim.SubItems.Add(im5);
            Em_TreeItem im6 = new Em_TreeItem();
            state.Val = 6;
            Byte[] bb6 = state.GetBytes();
            Em_Byte4.OrBytes(bb6, bb);
            im6.Bytes = bb6;
            im6.Desc = "Masking";
            tim.SubItems.Add(im6);
            Em_TreeItem im7 = new Em_TreeItem();
            state.Val = 7;
            Byte[] bb7 = state.GetBytes();
            Em_Byte4.OrBytes(bb7, bb);
            im7.Bytes = bb7;
            im7.Desc = "Sabotage (open)";
            tim.SubItems.Add(im7);
        }
    }
}
