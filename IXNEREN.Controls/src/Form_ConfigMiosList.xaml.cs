/*
 * Window that scans a device for attached MIOS modules and lists them in VM.Devices. Loading the
 * window runs the same refresh as the Refresh button. The refresh connects to VM.Dev, asks a
 * PgmMiosScan for the module count, then reads the serial, product, version and description at
 * each index. Entries whose reads fail are skipped. A failure while connecting or scanning ends
 * the refresh, keeping whatever was already added.
 */
using System.Windows;
using System.Windows.Controls;
using IXNEREN.Projects;
using IXNEREN.Simuland4.Devices;
using Syncfusion.Windows.Shared;

using DeviceGenerator;

namespace IXNEREN.Controls
{
	/// <summary>
	/// Interaction logic for Form_ConfigMiosList.xaml
	/// </summary>
	public partial class Form_ConfigMiosList : ChromelessWindow
    {
        public Form_ConfigMiosList()
        {
            this.InitializeComponent();
        }

        public VM_ConfigMiosList VM { get { return x_VM; } }

        private void ui_Ok_Click(object sender, RoutedEventArgs e)
        {
            x_VM.IsClosed = true;
            this.Close();
            return;
        }

        private void ui_Refresh_Click(object sender, RoutedEventArgs e)
        {
            VM.Devices.Clear();
            try
            {
                Dev_ConfigAny d = Dev_ConfigAny.NewDevice(VM.Dev);
                d.Connect(false);
                PgmMiosScan prg = new PgmMiosScan(d.Con);

                // A failed count read is treated as zero modules, so the loop does not run.
                int cnt = 0;
                try { cnt = prg.ReadCount(); }
                catch { cnt = 0; }
                // Indexes start at 1 and stop before cnt, so a count of 3 reads modules 1 and 2.
                for (int i = 1; i < cnt; i++)
                {
                    int idx = i;
                    Cfg_DeviceMiosFound dev = new Cfg_DeviceMiosFound((Cfg_DeviceIxneren)VM.Dev);
                    // A failure in any read jumps to the next index, so a module is added only
                    // when all of its fields were read.
                    try
                    {
                        dev.Serial = prg.ReadIdDev(idx).ToString();
                        dev.MiosProduct = prg.ReadProduct(idx);
						dev.Product = dev.MiosProduct.GetStringName();
						try
                        {
                            dev.MiosVersion = prg.ReadVersion(idx);
                            dev.FwVerDeviceString = dev.MiosVersion.ToString();
                            dev.Description = prg.ReadDescription(idx);
                        }
                        catch { continue; }
                    }
                    catch { continue; }
                    VM.Devices.Add(dev);
                }
                d.Disconnect();
            }
            catch { }
        }

        private void ui_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing nulls works here because the refresh handler does not use its arguments.
            ui_Refresh_Click(null,null);
        }

    }
}
