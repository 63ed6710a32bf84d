namespace DeviceGenerator {
  /// <summary>
  /// Each member pairs its enum value with a separate selection code from MiosDevicesSelectedType;
  /// the two differ (ZaltanorTH1 is 3 but selects 32), so code that stores or matches a selection
  /// must read the attribute, not cast the enum. Selection codes are grouped in steps of 16 per
  /// family (16, 32, 48, 64, 80, 96) with variants numbered upward inside a group, so a new device
  /// takes the next free code in its family. StringName gives the printed name, MiosDisplay decides
  /// whether it is listed as a device, hidden or treated as the root, and BasedProject ties it to
  /// its project. Unknown and Root belong to no project. Enum values are sequential, so append new
  /// members rather than renumbering existing ones.
  /// </summary>
  public enum ProductMios {
    /// <summary>
    /// 未知
    /// </summary>
    [MiosDevicesSelectedType(0)]
    [StringName("UNKNOWN")]
    [MiosDisplay(MiosDisplayEnum.Hide)]
    [BasedProject(E_Projects.Unknown)]
    Unknown = 0,

    /// <summary>
    /// 上层
    /// </summary>
    [MiosDevicesSelectedType(1)]
    [StringName("ROOT")]
    [MiosDisplay(MiosDisplayEnum.Root)]
    [BasedProject(E_Projects.Unknown)]
    Root = 1,

    /// <summary>
    /// PT-100
    /// </summary>
    [MiosDevicesSelectedType(16)]
    [StringName("ZALTANOR-PT100")]
    [MiosDisplay(MiosDisplayEnum.Hide)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorPT100 = 2,

    /// <summary>
    /// 燒結爐TH1
    /// </summary>
    [MiosDevicesSelectedType(32)]
    [StringName("ZALTANOR-TH1")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorTH1 = 3,

    /// <summary>
    /// 燒結爐TH2
    /// </summary>
    [MiosDevicesSelectedType(33)]
    [StringName("ZALTANOR-TH2")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorTH2 = 4,

    /// <summary>
    /// 品管檢測站TH2
    /// </summary>
    [MiosDevicesSelectedType(48)]
    [StringName("ZALTANOR-D6")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorD6 = 5,

    /// <summary>
    /// 品管檢測站PT100
    /// </summary>
    [MiosDevicesSelectedType(56)]
    [StringName("ZALTANOR-D16")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorD16 = 6,

    /// <summary>
    /// 自動化操作盤-置頂內建-輸出
    /// </summary>
    [MiosDevicesSelectedType(57)]
    [StringName("ZALTANOR-BL8O-DIN")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorBL8O_DIN = 7,

    /// <summary>
    /// 自動化操作盤-置頂內建-輸入
    /// </summary>
    [MiosDevicesSelectedType(58)]
    [StringName("ZALTANOR-BL8I-DIN")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorBL8I_DIN = 8,

    /// <summary>
    /// 自動化操作盤-分離安裝-輸出
    /// </summary>
    [MiosDevicesSelectedType(59)]
    [StringName("ZALTANOR-BL8O-BOX")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorBL8O_BOX = 9,

    /// <summary>
    /// 自動化操作盤-分離安裝-輸入
    /// </summary>
    [MiosDevicesSelectedType(60)]
    [StringName("ZALTANOR-BL8I-BOX")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorBL8I_BOX = 10,

    /// <summary>
    /// 真空爐T1
    /// </summary>
    [MiosDevicesSelectedType(64)]
    [StringName("ZALTANOR-T1")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorT1 = 11,

    /// <summary>
    /// 真空爐T2
    /// </summary>
    [MiosDevicesSelectedType(65)]
    [StringName("ZALTANOR-T2")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorT2 = 12,

    /// <summary>
    /// 爐機H2O
    /// </summary>
    [MiosDevicesSelectedType(80)]
    [StringName("ZALTANOR-H2O")]
    [MiosDisplay(MiosDisplayEnum.Device)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorH2O = 13,

    /// <summary>
    /// 自動爐手動
    /// </summary>
    [MiosDevicesSelectedType(96)]
    [StringName("ZALTANOR-EXPC09R")]
    [MiosDisplay(MiosDisplayEnum.Hide)]
    [BasedProject(E_Projects.Zaltanor)]
    ZaltanorEXPC09R = 14,

    // The members below are named by callers only. They carry no attributes: no selection code
    // is known for them, so GetProductFromMiosDevicesSelectedType never returns them, and the
    // helpers give the field name as string name, Hide as display and Unknown as project.

    // Named by IXNEREN.Projects Cfg_DeviceMios.Registers.
    MIOS03 = 15,
    MIOS04 = 16,
    MIOS05 = 17,
    MIOS06 = 18,
    MIOS07 = 19,
    MIOS08 = 20,
    MIOS09 = 21,
    MIOS10 = 22,
    MIOS13 = 23,

    // Named by IXNEREN.Simuland4 SlavesOnline; BL8I and BL8O stand for both the DIN and the BOX Zaltanor modules.
    BL8I = 24,
    BL8O = 25,
    MH2 = 26,
    MRC8_2 = 27,
    MRC8_2_N = 28,

    // Named by IXNEREN.Simuland4.Devices DeviceConfigHelper.GetLastVersion.
    MET10798A = 29,
    MET10798 = 30,
    MSV1011 = 31,
    MEC2008 = 32,
    MEC2008_10 = 33,
    MGF1001 = 34,
    MVD1001 = 35,
    MCX1010 = 36,
    MMB1001 = 37,
    MMB1002 = 38,
    MSI1001 = 39,

    // Named by IXNEREN.Simuland4.Devices DeviceMios.
    X1AW2V = 40,
    X1AW2VM = 41,
    X2AW2 = 42,
    X2AW2M = 43,
    X4W100 = 44,
    X1IPR = 45,
    X2PERIMETER = 46,
    X1IPIOM = 47,
    X1PIO = 48,
    X1IPIOM10 = 49,
    X1PIO10 = 50,

    // Named by IXNEREN.Projects Cfg_DeviceTreeItem.
    TERAE_PowerNode_DCP1300_NGN = 51,
    TERAE_PowerNode_DCP300_HVRDC_NGN = 52,
    TERAE_PowerNode_DCP330_HVRDC_NGN = 53,
    TERAE_PowerNode_DCP300_HVAC_NGN = 54,
    TERAE_PowerNode_DCP330_HVAC_NGN = 55,
    NIXOS_DCP5000_MCU_NGN = 56,
    NIXOS_DCP500_ECU_CAN_BUS_NGN = 57,
    NIXOS_DCP500_ECU_ETHERNET_NGN = 58,
    NIXOS_DCP500_ECU_SNMP_NGN = 59,
    TERAE_PowerNode_DCP1500_NGN = 60,
    TERAE_PowerNode_DCP3300_NGN = 61,
    Custom = 62,
  }

}
