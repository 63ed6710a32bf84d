/*
 * Names the actions a button can trigger, numbered implicitly from AudioFiles at 0 to
 * FirmwareUpgrade at 30.
 */
namespace IXNEREN.Simuland4.Devices;

public enum ValueButtonEnum
{
    AudioFiles,
    MiosDeviceList,
    MiosEventWrite,
    MiosScan,
    MiosStop,
    MiosStart,
    WriteKey,
    SntpSynchronize,
    SntpSetTime,
    AppEzaCmdAddr,
    AppEzaCmdSpeed,
    AppEzaCmdScan,
    AppR62UnitInfo,

    GsmSendTestSMS,
    EventTest,
    MiosButton,
    MiosH2OCalibrationWetButton,
    MiosH2OCalibrationDryButton,
    PortDot1xPaeConfig_Initialize,
    PortDot1xPaeConfig_Reauthenticate,
    PasswordChange,

    /// <summary>
    /// Buttons the configuration editor handles (the MIOS module commands) or lets pass.
    /// </summary>
    MiosReset,
    MiosSaveConfig,
    MiosLoadConfig,
    MiosFactoryDefaults,
    /// <summary>
    /// None sits mid-list at 25, not 0, so a field left at its default value means AudioFiles;
    /// members after it run from 26 to 30.
    /// </summary>
    None,
    ExportConfig,
    ImportConfig,
    ResetToDefault,
    Reboot,
    FirmwareUpgrade,
}
