/*
 * Runs a LAN device search: it polls the model for discovered IP addresses, starts one
 * Thread_SearchLanOne worker per new address, waits until every worker finishes and then tells the
 * model that detection is done.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;

using IXNEREN;
using IXNEREN.Share;
using IXNEREN.Devices;
using IXNEREN.Projects;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Manaher hledajiciho thread
    /// </summary>
    public class Thread_SearchLan : Thread_Base
    {
        private M_SearchLan _MyModel;
        /// <summary>
        /// The setter raises a property change notification; it must be assigned before Start,
        /// since MyTask uses it at once.
        /// </summary>
        public M_SearchLan MyModel
        {
            get { return _MyModel; }
            set
            {
                _MyModel = value;
                DoPropertyChanged("MyModel");
            }
        }

        protected override void MyTask()
        {
            MyModel.InitDetect();

            List<Thread_SearchLanOne> workers = new List<Thread_SearchLanOne>();

            int next = 0;
            // cnt counts the remaining 100 ms polls: at most 50 (about 5 s) while nothing is
            // found, and any new address resets it to 5, so the search ends about half a second
            // after the last discovery.
            for (int cnt = 50; cnt > 0; cnt--)
            {
                //all
                IPAddress[] ips = MyModel.GetIpAddressess();
                //supporting PGM
                IPAddress[] ipsPGM = MyModel.GetIpAddressesWithoutPGM();

                // next persists across polls, so each address position is handled once; this
                // relies on earlier addresses keeping their index in later arrays.
                for (; next < ips.Length; next++)
                {
                    //iteration is 5 to slow response
                    cnt = 5;

                    // device to do
                    Cfg_DeviceIxnerenFound d = new Cfg_DeviceIxnerenFound();
                    d.Ip = ips[next];
                    d.Product = "Detecting...";

                    //search pgm unsupported devices
                    if(ipsPGM.Contains(d.Ip)){
                        d.IsPGMunsupported = true;
                    }
                    


                    // thread
                    Thread_SearchLanOne mth = new Thread_SearchLanOne();
                    mth.MyModel = MyModel;
                    mth.Dev = d;
                    mth.Start();

                    // save for synchro
                    workers.Add(mth);
                }

                Thread_Base.SleepMs(100);
            }

            // Workers are polled every 100 ms and dropped once IsFinished, so DoneDetect runs only
            // after every per-device read has ended.
            while (workers.Count() > 0)
            {
                // remove all finished threads
                workers.RemoveAll(
                    delegate(Thread_SearchLanOne t)
                    {
                        return t.IsFinished;
                    }
                );

                // wait for another complette
                Thread_Base.SleepMs(100);
            }

            MyModel.DoneDetect();
        }
    }
}
