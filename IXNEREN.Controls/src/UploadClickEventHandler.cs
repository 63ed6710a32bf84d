namespace IXNEREN.Controls
{
    /// <summary>
    /// Raised by the configuration editor when its configuration is to be uploaded to the device.
    /// </summary>
    public delegate void UploadClickEventHandler(object sender, DeviceEventArgs e);
}
