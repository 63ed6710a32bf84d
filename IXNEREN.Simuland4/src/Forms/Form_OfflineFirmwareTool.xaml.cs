/*
 * Checks a firmware file with no device attached. Picking a file cancels any check still running,
 * shows the path and a reading status, and starts FirmwareFileValidator.ValidateAsync with a
 * callback that turns the resulting status into the status text. The returned
 * CancellationTokenSource is kept in _validation, so a later browse or closing the window can
 * cancel the current check.
 */
using System;
using System.Threading;
using System.Windows;
using IXNEREN.Simuland4.FirmwareCheck;
using IXNEREN.Translates;
using Syncfusion.Windows.Shared;

namespace IXNEREN.Simuland4.Forms
{
    /// <summary>
    /// Checks a firmware file without a device: the chosen file is validated as the upgrade
    /// validates it, and the result is shown.
    /// </summary>
    public partial class Form_OfflineFirmwareTool : ChromelessWindow
    {
        private CancellationTokenSource _validation;

        public Form_OfflineFirmwareTool()
        {
            InitializeComponent();
        }

        private void ui_Browse_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "Firmware (*.xml)|*.xml|*.*|*.*";
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // The earlier check is cancelled before _validation is replaced, because after the
            // assignment its token source can no longer be reached.
            _validation?.Cancel();
            x_File.Text = dlg.FileName;
            x_Status.Text = TM_Progress.Reading;
            _validation = FirmwareFileValidator.ValidateAsync(dlg.FileName, (status, document) =>
            {
                // Valid shows the Ok text and NoGuarantee shows the authenticity question. Every
                // other status shows the invalid-file text.
                x_Status.Text = status == AuthenticationStatus.Valid ? TM_Progress.Ok
                    : status == AuthenticationStatus.NoGuarantee ? TM_Text.FirmwareAuthenticityNotGuaranteedQuestion
                    : TM_Text.FirmwareFileInvalid;
            });
        }

        private void ChromelessWindow_Closed(object sender, EventArgs e)
        {
            _validation?.Cancel();
        }
    }
}
