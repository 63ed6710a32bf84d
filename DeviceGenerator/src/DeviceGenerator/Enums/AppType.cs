namespace DeviceGenerator.DeviceGenerator.Enums
{
    /// <summary>
    /// Members after None take implicit consecutive values, so reordering or inserting one shifts
    /// every later value.
    /// </summary>
    public enum AppType
    {
        None = 0,
        Redwall,
        Peridect,
        PeridectPlus,
        ElFar,
        Eza,
        Geutebrück,
        R62,
        MAM,
        Mamba,
        MG,
        Sick,
        VAlert,
        GSM,
        /// <summary>
        /// The main firmware, which carries no application.
        /// </summary>
        Main
    }
}
