/*
 * Reads the whole dynamic MAC table by repeating PgmDynamicMacUni requests until an end mark, then
 * merges entries that share a MAC address. The first request is flagged as the start of the walk
 * and the later ones are not. Merged entries combine their port bits and keep the smaller Age.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    public class PgmDynamicMacListUni : PgmProtocol
    {
        private string[] PortNames;
        private string[] LagNames;

        public PgmDynamicMacListUni(string[] pname,string[] lname)
        {
            PortNames = pname;
            LagNames = lname;
        }

        protected override object ReadObject()
        {
            // Holds raw entries in device order, including repeats of the same MAC.
            List<DynamicMac6097Status> macAll = new List<DynamicMac6097Status>();
            // Only the first request carries the start flag, so the device can tell a new walk
            // from a continuation.
            bool first = true;
            // The loop has no upper bound. It ends only when the device returns an entry with Age
            // 0.
            for (int i = 0; ; i++)
            {
                PgmDynamicMacUni protocol = new PgmDynamicMacUni(first,PortNames,LagNames);
                first = false;

                DynamicMac6097Status mac = (DynamicMac6097Status)protocol.Read(Con);

                //Ageが0の場合はエンドマーク 
                if (mac.Age == 0)
                    break;
                else
                    macAll.Add(mac);
            }
            //重複整理
            List<DynamicMac6097Status> macResult = new List<DynamicMac6097Status>();
            // Merging keeps the first-seen entry and changes it in place. A port bit set in any
            // duplicate stays set, and the EntryType of the first entry is kept. The merge indexes
            // st.Items by the duplicate's count, so both must have the same item count, which
            // holds when every read uses the same PortNames and LagNames.
            foreach (var mac in macAll)
            {
                //Macが同じものを探す
                DynamicMac6097Status st = macResult.FirstOrDefault(x => x.Mac.Equals(mac.Mac));
                if (st == null)
                {
                    //マージ操作不要
                    macResult.Add(mac);
                }
                else
                {
                    //マージ操作
                    for (int index = 0; index < mac.Items.Count; index++)
                        if (mac.Items[index].Value == true)
                            st.Items[index].Value = true;
                    // Keeps the smallest Age. For example, duplicates with Age 5 and then 3 leave
                    // 3.
                    st.Age = Math.Min(st.Age, mac.Age);
                }
            }

            //結果リストを返す
            return macResult.ToArray();
        }
    }
}
