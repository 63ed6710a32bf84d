/*
 * Loads the event remap tables of each device in x_VM.MyList on a background thread and shows a
 * progress status for each device. Loading the window runs the same path as Retry: any earlier
 * worker is aborted, OK is disabled and a new thread walks the list. For each item the thread
 * builds an Em_Common tree and one row per RemapTable2Config, pairing the device's current remap
 * value with its default value. OK is enabled again once the loop ends. Cancel and closing the
 * window abort the worker through KillThread, which shares the single thm field with Retry.
 */
using IXNEREN.Projects;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;
using IXNEREN.Translates;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Interakční logika pro Form_EventReading.xaml
    /// </summary>
    public partial class Form_EventReading : ChromelessWindow
    {
        /// <summary>
        /// Holds the worker thread. Each Retry replaces it after aborting the previous one.
        /// </summary>
        Thread thm;

        public Form_EventReading()
        {
            InitializeComponent();
            // OK stays disabled until a read pass has finished.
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
            // Stops the previous pass first, so two threads never walk the same items at once.
            KillThread();
            // With an empty list no thread starts and OK keeps its current state. On first load,
            // that state is disabled.
            if (x_VM.MyList.Count() > 0)
            {
                x_VM.IsOkEnabled = false;
                // ReadEventTables takes an object only to fit ParameterizedThreadStart. Start()
                // passes null, and the parameter is never read.
                thm = new Thread(new ParameterizedThreadStart(ReadEventTables));
                thm.Start();
            }
        }

        private void ReadEventTables(object obj)
        {
            C_ShareGlobal.SetThreadLanguage();

            foreach (VM_EventReading_Item rr in x_VM.MyList)
            {
                // Dispatcher.Invoke runs the status change on the UI thread and blocks this worker
                // until it is done.
                Dispatcher.Invoke(() =>
                {
                    rr.Msg = TM_Progress.Reading;
                });

                try
                {
                    // The cast throws if the device is not a Dev_ConfigIxneren. The catch below
                    // then marks only this item as Error, and the loop moves on to the next
                    // device.
                    Dev_ConfigIxneren dev = (Dev_ConfigIxneren)Dev_ConfigAny.NewDevice((Cfg_Device)rr.Dev);

                    VM_EventDev vev = new VM_EventDev();
                    vev.Dev = rr.Dev;
                    Em_Common common = new Em_Common();
                    common.DevMet = rr.Dev;
                    common.Cfgs = dev.Configs.ToArray();
                    common.DevCfgs = dev.ConfigsDef.ToArray();
                    common.PortNames = dev.PortNames;
                    common.CreateTree();
                    vev.EmCommon = common;

                    // Rows come out sorted by Index. For example, tables with indexes 3, 1 and 2
                    // give rows 1, 2, 3.
                    foreach (RemapTable2Config conf in dev.Configs.OfType<RemapTable2Config>().OrderBy(o => o.Index))
                    {
                        // Single throws unless the defaults hold exactly one table with the same
                        // Index. That case also ends in the catch and fails the whole device.
                        RemapTable2Config vect = dev.ConfigsDef.OfType<RemapTable2Config>().Where(w => w.Index == conf.Index).Single();

                        VM_EventDevRow evrow = new VM_EventDevRow();
                        evrow.Idx = conf.Index;
                        evrow.EvLabel = C_Label.GetLabel(((Cfg_Device)rr.Dev).Labels, conf);
                        evrow.Val = conf.Remap;
                        evrow.ValDef = vect.Remap;

                        vev.EvRows.Add(evrow);
                    }

                    // EvDev is assigned only after every row is built, so a device that fails
                    // keeps its previous EvDev.
                    rr.EvDev = vev;

                    Dispatcher.Invoke(() =>
                    {
                        rr.Msg = TM_Progress.Ok;
                    });
                }
                catch (Exception e)
                {
                    Dispatcher.Invoke(() =>
                    {
                        rr.Msg = TM_Progress.Error;
                    });
                }
            }
            // Reached after every item, whether it ended as Ok or Error.
            x_VM.IsOkEnabled = true;
        }

        /// <summary>
        /// Called by Retry, Cancel and Closed. It does nothing before the first thread exists.
        /// </summary>
        private void KillThread()
        {
            if (thm != null)
            {
                thm.Abort();
            }
        }

        private void ChromelessWindow_Closed(object sender, EventArgs e)
        {
            KillThread();
        }
    }
}
