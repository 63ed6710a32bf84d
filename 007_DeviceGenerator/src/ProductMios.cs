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
  }

}
