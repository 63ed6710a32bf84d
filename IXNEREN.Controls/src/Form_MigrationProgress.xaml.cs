using System;
using System.Globalization;
using System.Threading.Tasks;
using DeviceGenerator;
using IXNEREN.Translates;
using Serilog;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Controls
{
    /// <summary>
    /// Shows the progress of a migration load while its computation runs off the UI thread, and
    /// closes itself when it is done. Outcome then holds what the computation returned.
    /// </summary>
    public partial class Form_MigrationProgress : ChromelessWindow
    {
        public Form_MigrationProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until the computation has finished.
        /// </summary>
        public MigrationLoadOutcome Outcome { get; private set; }

        public void InitInfo(string fileName, ProductIxneren srcProduct, int srcVersion, ProductIxneren dstProduct, int dstVersion, string fileSerial, string fileMac)
        {
            x_VM.FileName = fileName;
            x_VM.SourceProduct = srcProduct;
            x_VM.SourceVersion = srcVersion;
            x_VM.DestProduct = dstProduct;
            x_VM.DestVersion = dstVersion;
            x_VM.FileIdentityText = string.Format(CultureInfo.InvariantCulture, TM_Text.MigrationDeviceIdentityFile, fileSerial, fileMac);
        }

        /// <summary>
        /// Starts the computation on a worker thread. It must be called on the UI thread: its
        /// progress reports and its end come back to it, and the end closes the window.
        /// </summary>
        public void RunCompute(Func<IProgress<MigrationLoadProgress>, MigrationLoadOutcome> compute)
        {
            var progress = new Progress<MigrationLoadProgress>(p =>
            {
                x_VM.PhaseText = p.Label;
                x_VM.ProgressValue = p.Total > 0 ? p.Step * 100 / p.Total : 0;
            });
            Task.Run(() => compute(progress)).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    Log.Logger?.Error(t.Exception, "Config migration failed");
                    Outcome = MigrationLoadOutcome.Error(TM_Text.Error, TM_Text.LoadError);
                }
                else
                {
                    Outcome = t.Result;
                }
                Close();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
