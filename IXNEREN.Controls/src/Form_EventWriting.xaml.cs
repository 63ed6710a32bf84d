/*
 * Writes the edited event remap rows to every device on a background thread and shows progress per
 * device. Retry, which also runs on Loaded, aborts any running writer and rebuilds `MyList` with
 * one row per device. It starts a new thread when there is at least one device. For each device
 * the worker rebuilds the device configuration, fills every remap slot from the matching used row
 * or a cleared row, and saves. Each row's status goes from Uploading to Ok or Error, and OK is
 * enabled when the pass ends.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;

namespace IXNEREN.Controls
{
    public partial class Form_EventWriting : Syncfusion.Windows.Shared.ChromelessWindow
    {
        private Thread thm;

        public Form_EventWriting()
        {
            InitializeComponent();
            // OK stays disabled until a writing pass has finished.
            x_VM.IsOkEnabled = false;
        }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            x_VM.IsClosed = true;
            Close();
        }

        private void ui_Cancel_Click(object sender, RoutedEventArgs e)
        {
            KillThread();
        }

        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ui_Retry_Click(null, null);
        }

        private void ui_Retry_Click(object sender, RoutedEventArgs e)
        {
            KillThread();
            // Clearing first keeps a retry from adding duplicate rows.
            x_VM.MyList.Clear();

            foreach (VM_EventDev evDev in x_VM.EventList.EvDevs)
            {
                var row = new VM_EventWriting_Item();
                row.Dev = evDev.Dev;
                x_VM.MyList.Add(row);
            }
            if (x_VM.EventList.EvDevs.Count > 0)
            {
                x_VM.IsOkEnabled = false;
                thm = new Thread(ss);
                thm.Start();
            }
        }

        void ss(object obj)
        {
            foreach (var rr in x_VM.MyList)
            {
                // Row messages are bound to the UI, so each update is marshalled through the
                // Dispatcher.
                Dispatcher.Invoke(() => { rr.Msg = TM_Progress.Uploading; });
                try
                {
                    var dc = (Dev_ConfigIxneren)Dev_ConfigAny.NewDevice(rr.Dev);

                    // vytvori příslušných X radku konfigurace
                    var tmp = x_VM.EventList.EvDevs.Where(w => w.Dev == rr.Dev).Single();
                    foreach (var c in dc.Configs.OfType<RemapTable2Config>().OrderBy(o => o.Index))
                    {
                        // Only used rows count, matched by `Idx` to the slot index; more than one
                        // match throws. For example, slots 0, 1 and 2 with a single used row of
                        // Idx 1 give slot 1 a clone and clear slots 0 and 2.
                        var dcr = tmp.EvRows.Where(w => w.Used && w.Idx.Equals(c.Index)).SingleOrDefault();
                        if (dcr != null) c.Remap = ((RemapRow)dcr.Val.Clone());
                        else c.Remap = RemapRow.Cleared();
                    }
                    dc.Save();
                    Dispatcher.Invoke(() => { rr.Msg = TM_Progress.Ok; });
                }
                catch
                {
                    // A failure marks only this device as Error, and the loop goes on to the next
                    // device.
                    Dispatcher.Invoke(() => { rr.Msg = TM_Progress.Error; });
                }
            }
            x_VM.IsOkEnabled = true;
        }

        private void KillThread()
        {
            // Called by Retry, Cancel and Closed, so no earlier writer keeps running alongside a
            // new pass.
            if (thm != null) thm.Abort();
        }

        private void ChromelessWindow_Closed(object sender, EventArgs e)
        {
            KillThread();
        }
    }
}
