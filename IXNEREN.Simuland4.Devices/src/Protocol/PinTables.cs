namespace IXNEREN.Simuland4.Devices
{
    public static class PgmPinsConst
    {
        /// <summary>
        /// Table selector of PgmPinDescription.
        /// </summary>
        public enum pinsDescriptionEnum
        {
            inputs = 0,
            outputs = 1
        }
    }

    /// <summary>
    /// Byte offsets of PgmInputConfig: 0 is the negation bit, 1 the whole byte.
    /// </summary>
    public enum PgmInputEnum
    {
        inputNegation = 0,
        pulseDurationMin = 1
    }

    /// <summary>
    /// Group of PgmOutputConfig: 0 is the flag byte, any other the 16-bit pulse duration.
    /// </summary>
    public enum PgmPinsOutputEnum
    {
        outputs = 0,
        outputsPulsesDuration = 1
    }

    /// <summary>
    /// Bit numbers in the output flag byte.
    /// </summary>
    public enum PgmOutputEnum
    {
        outputNegation = 0,
        outputValueOverr = 1,
        outputOverride = 2
    }

    public enum PgmOutputPulsesEnum
    {
        outputPulseDuration = 0
    }

    /// <summary>
    /// Offsets of PgmPinEva: 0x1x for inputs, 0x2x for outputs.
    /// </summary>
    public enum PgmPinsEvaEnum
    {
        pinNegation = 0x10,
        pinNegationOut = 0x20,
        pinCmdFromPin = 0x22,
        pinCmdFromIp = 0x23
    }
}
