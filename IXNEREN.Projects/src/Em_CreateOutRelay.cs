/*
 * Builds the RELAY branch of a command tree, in which each leaf's Bytes is a command made by
 * combining bit fields with Em_Byte4.OrBytes. Relay adds a root node with value 0x01 in bits
 * 31..24 and creates one channel node per relay config, with the channel index in bits 23..16.
 * DigitalMode then adds the mode choices under each channel, and RelayModeOverride adds Set and
 * Reset under each override mode. Each level passes its combined bytes down, so a leaf carries the
 * root, channel, mode and override fields together.
 */
using IXNEREN.Simuland4.Devices;
using System.Linq;
using System.Text;
namespace IXNEREN.Projects
{
    /// <summary>
    /// Builds the RELAY branch with one channel per config implementing IEvent_Relay. The branch is
    /// skipped entirely when there are none.
    /// </summary>
    public static class Em_CreateOutRelay
    {
        public static void Relay(Em_TreeItem tr, Em_Common ec)
        {
            // Where keeps the order of ec.Cfgs, and that order sets the channel codes below.
            var keys = ec.Cfgs.Where(w => w is IEvent_Relay).ToArray();

            if (keys.Length == 0)
            {
                // Returning here leaves tr untouched, with no empty RELAY node.
                return;
            }

            Em_TreeItem dou = new Em_TreeItem();
            dou.Desc = "RELAY";
            dou.SubDesc = "CHANNEL";
            dou.Byte4 = new Em_Byte4(31, 24, 0x01);

            // The root field is converted once, and every channel combines it into its own bytes.
            byte[] dou_bytes = dou.Byte4.GetBytes();

            // This one field object is reused for every channel, with Val replaced each time round
            // the loop.
            Em_Byte4 valueBus = new Em_Byte4(23, 16, 0);

            for (int i = 0; i < keys.Length; i++)
            {
                Em_TreeItem bus = new Em_TreeItem();
                // The channel code is the position among the relay configs, so changing the order
                // of ec.Cfgs renumbers the channels.
                valueBus.Val = (byte)(i);
                byte[] bus_bytes = valueBus.GetBytes();
                Em_Byte4.OrBytes(bus_bytes, dou_bytes);
                // The prefix becomes the " [prefix]" suffix that Em_TreeItem.Desc builds when a
                // label is set.
                bus.DescPrefix = C_Label.GetPrefix(keys[i]);
                // The cast assumes DevMet.Labels is actually an ObservableCollection<C_Label>;
                // otherwise this throws InvalidCastException.
                bus.DescLabel = C_Label.GetLabel((System.Collections.ObjectModel.ObservableCollection<C_Label>)ec.DevMet.Labels, keys[i]);
                // The config object is kept so later code can map the tree node back to its relay.
                bus.Cfg = keys[i];
                dou.SubItems.Add(bus);

                // This runs after OrBytes, so every mode below the channel also holds the root and
                // channel fields. For example, channel 2 with Pulse Set gives the fields 0x01,
                // 0x02, 0x08 and 0.
                DigitalMode(bus, ec, bus_bytes);
            }

            // The root is attached only after all of its channels are built.
            tr.SubItems.Add(dou);
        }

        /// <summary>
        /// Mode codes 0 to 9 go in bits 15..8. Codes 0 to 3, 8 and 9 are leaves with Bytes. Codes 4
        /// to 7 (the override modes) are branches, and the final command comes from their
        /// override-value child.
        /// </summary>
        private static void DigitalMode(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            tim.SubDesc = "MODE";
            // This single field object is reused, so each Val must be set before its GetBytes
            // call.
            Em_Byte4 bw = new Em_Byte4(15, 8, 0);

            Em_TreeItem tem1 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.SetOnly;
            byte[] bytes1 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes1, bb);
            tem1.Bytes = bytes1;
            tem1.Desc = "Set only";
            tim.SubItems.Add(tem1);

            Em_TreeItem tem2 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.ResetOnly;
            byte[] bytes2 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes2, bb);
            tem2.Bytes = bytes2;
            tem2.Desc = "Reset only";
            tim.SubItems.Add(tem2);

            Em_TreeItem tem3 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.SetReset;
            byte[] bytes3 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes3, bb);
            tem3.Bytes = bytes3;
            tem3.Desc = "Set/Reset";
            tim.SubItems.Add(tem3);

            Em_TreeItem tem4 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.ResetSet;
            byte[] bytes4 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes4, bb);
            tem4.Bytes = bytes4;
            tem4.Desc = "Reset/Set";
            tim.SubItems.Add(tem4);

            Em_TreeItem tem5 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.OvrrideOn;
            byte[] bytes5 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes5, bb);
            // Unlike codes 0 to 3, this node gets no Bytes, because its command is only complete
            // once RelayModeOverride adds the value in bits 7..0.
            tem5.Desc = "Override On";
            tim.SubItems.Add(tem5);

            RelayModeOverride(tem5, ec, bytes5);

            Em_TreeItem tem6 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.OvrrideOff;
            byte[] bytes6 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes6, bb);
            tem6.Desc = "Override Off";
            tim.SubItems.Add(tem6);

            RelayModeOverride(tem6, ec, bytes6);

            Em_TreeItem tem7 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.OvrrideOnOff;
            byte[] bytes7 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes7, bb);
            tem7.Desc = "Override On/Off";
            tim.SubItems.Add(tem7);

            RelayModeOverride(tem7, ec, bytes7);

            Em_TreeItem tem8 = new Em_TreeItem();
            bw.Val = (int)StaticCode.RelayMode.OvrrideOffOn;
            byte[] bytes8 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes8, bb);
            tem8.Desc = "Override Off/On";
            tim.SubItems.Add(tem8);

            RelayModeOverride(tem8, ec, bytes8);

            Em_TreeItem tem9 = new Em_TreeItem();
            // The pulse modes use the plain codes 8 and 9 instead of StaticCode.RelayMode members.
            bw.Val = 8;
            byte[] bytes9 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes9, bb);
            tem9.Bytes = bytes9;
            tem9.Desc = "Pulse Set";
            tim.SubItems.Add(tem9);

            Em_TreeItem tem10 = new Em_TreeItem();
            bw.Val = 9;
            byte[] bytes10 = bw.GetBytes();
            Em_Byte4.OrBytes(bytes10, bb);
            tem10.Bytes = bytes10;
            tem10.Desc = "Pulse Reset";
            tim.SubItems.Add(tem10);
        }

        /// <summary>
        /// The override value goes in bits 7..0: 0 means Set, 1 means Reset.
        /// </summary>
        private static void RelayModeOverride(Em_TreeItem tim, Em_Common ec, byte[] bb)
        {
            // This labels the level of choices added under an override mode node.
            tim.SubDesc = "OVERRIDE VALUE";
            Em_Byte4 bw = new Em_Byte4(7, 0, 0);

            Em_TreeItem tem1 = new Em_TreeItem();
            bw.Val = (int)StaticCode.OvrrideValue.OVR;
            byte[] bytes = bw.GetBytes();
            // bb already holds the root, channel and mode fields, so this leaf carries the full
            // command.
            Em_Byte4.OrBytes(bytes, bb);
            tem1.Bytes = bytes;
            tem1.Desc = "Set";
            tim.SubItems.Add(tem1);

            Em_TreeItem tem2 = new Em_TreeItem();
            bw.Val = (int)StaticCode.OvrrideValue.RVR;
            bytes = bw.GetBytes();
            Em_Byte4.OrBytes(bytes, bb);
            tem2.Bytes = bytes;
            tem2.Desc = "Reset";
            tim.SubItems.Add(tem2);
        }
    }
}
