namespace ShareIxneren.Devices
{
    public enum ProductType
    {
        /// <summary>
        /// Default for devices whose category has not been identified.
        /// </summary>
        Unknown,

        CameraStatic,
        CameraDome,
        Server,
        PC,
        Recorder,

        Router,
        Switch,
        ControlUnits,
        Mios,
        Monitor,
        SFP
    }
}
