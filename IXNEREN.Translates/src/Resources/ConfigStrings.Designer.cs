namespace IXNEREN.Translates.Resources {
    using System;
    
    
    /// <summary>
    ///   Třída zdrojů silného typu (otypovaná) pro hledání lokalizovaných řetězců atp.
    /// </summary>
    // Tato třída byla automaticky vygenerována nástrojem StronglyTypedResourceBuilder
    // třídou prostřednictvím nástroje jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor prostředků a pak znovu spusťte nástroj ResGen
    // se zadaným přepínačem /str nebo znovu sestavte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ConfigStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigStrings() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager uložená v této třídě.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXNEREN.Translates.Resources.ConfigStrings", typeof(ConfigStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše aktuální vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   přiřazení zdrojů pomocí této třídy silného typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string AccountingsTableBaseConfig {
            get {
                return ResourceManager.GetString("AccountingsTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Apn.
        /// </summary>
        internal static string Apn {
            get {
                return ResourceManager.GetString("Apn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný ElFar app general table.
        /// </summary>
        internal static string AppElFarGeneralV01Config {
            get {
                return ResourceManager.GetString("AppElFarGeneralV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EZA app basic configuration.
        /// </summary>
        internal static string AppEzaBusesTableConfig {
            get {
                return ResourceManager.GetString("AppEzaBusesTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EZA app general configuration.
        /// </summary>
        internal static string AppEzaCmdConfig {
            get {
                return ResourceManager.GetString("AppEzaCmdConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EZA app basic configuration.
        /// </summary>
        internal static string AppEzaUnitsTableConfig {
            get {
                return ResourceManager.GetString("AppEzaUnitsTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck Events table..
        /// </summary>
        internal static string AppGeutebruckEventsTableV01Config {
            get {
                return ResourceManager.GetString("AppGeutebruckEventsTableV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck Events table..
        /// </summary>
        internal static string AppGeutebruckEventsTableV01Config_Group {
            get {
                return ResourceManager.GetString("AppGeutebruckEventsTableV01Config_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck app general table.
        /// </summary>
        internal static string AppGeutebruckGeneralV01Config {
            get {
                return ResourceManager.GetString("AppGeutebruckGeneralV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck user commands table..
        /// </summary>
        internal static string AppGeutebruckUserCmdsTableV01Config {
            get {
                return ResourceManager.GetString("AppGeutebruckUserCmdsTableV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck user commands table..
        /// </summary>
        internal static string AppGeutebruckUserCmdsTableV01Config_Group {
            get {
                return ResourceManager.GetString("AppGeutebruckUserCmdsTableV01Config_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný MAMBA buses configuration.
        /// </summary>
        internal static string AppMambaBusBaseConfig {
            get {
                return ResourceManager.GetString("AppMambaBusBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný MAMBA app sector configuration.
        /// </summary>
        internal static string AppMambaSectorBaseConfig {
            get {
                return ResourceManager.GetString("AppMambaSectorBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný MAMBA app unit configuration.
        /// </summary>
        internal static string AppMambaUnitBaseConfig {
            get {
                return ResourceManager.GetString("AppMambaUnitBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Protocol Pelco serial bus interface configuration.
        /// </summary>
        internal static string AppPelcoBusesTableConfig {
            get {
                return ResourceManager.GetString("AppPelcoBusesTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect bus configuration.
        /// </summary>
        internal static string AppPeridectBusBaseConfig {
            get {
                return ResourceManager.GetString("AppPeridectBusBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect bus configuration.
        /// </summary>
        internal static string AppPeridectBusBaseConfig_Group {
            get {
                return ResourceManager.GetString("AppPeridectBusBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect group configuration.
        /// </summary>
        internal static string AppPeridectGroupBaseConfig {
            get {
                return ResourceManager.GetString("AppPeridectGroupBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect group configuration.
        /// </summary>
        internal static string AppPeridectGroupBaseConfig_Group {
            get {
                return ResourceManager.GetString("AppPeridectGroupBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect group configuration.
        /// </summary>
        internal static string AppPeridectOutputsBaseConfig_Group {
            get {
                return ResourceManager.GetString("AppPeridectOutputsBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný PeridectPlus unit configuration.
        /// </summary>
        internal static string AppPeridectPlusUnitBaseConfig {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný PeridectPlus unit trap table..
        /// </summary>
        internal static string AppPeridectPlusUnitTrapBaseTableConfig {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný R62 configuration.
        /// </summary>
        internal static string AppR62BusesTableConfig {
            get {
                return ResourceManager.GetString("AppR62BusesTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný R62 configuration.
        /// </summary>
        internal static string AppR62UnitsTableConfig {
            get {
                return ResourceManager.GetString("AppR62UnitsTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Redwall app general table.
        /// </summary>
        internal static string AppRedwallGeneralV01Config {
            get {
                return ResourceManager.GetString("AppRedwallGeneralV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Sick unit config.
        /// </summary>
        internal static string AppSickUnitTableBaseConfig {
            get {
                return ResourceManager.GetString("AppSickUnitTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Sick unit config.
        /// </summary>
        internal static string AppSickUnitTableBaseConfig_Group {
            get {
                return ResourceManager.GetString("AppSickUnitTableBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Serial bus configuration.
        /// </summary>
        internal static string AppVAlertBusesTableConfig {
            get {
                return ResourceManager.GetString("AppVAlertBusesTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Audio basic config.
        /// </summary>
        internal static string AudioBaseConfig {
            get {
                return ResourceManager.GetString("AudioBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Audio Eth table.
        /// </summary>
        internal static string AudioEthV04Config {
            get {
                return ResourceManager.GetString("AudioEthV04Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Audio File table.
        /// </summary>
        internal static string AudioFileV04Config {
            get {
                return ResourceManager.GetString("AudioFileV04Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Audio stream config.
        /// </summary>
        internal static string AudioStreamConfig {
            get {
                return ResourceManager.GetString("AudioStreamConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Audio volumes config.
        /// </summary>
        internal static string AudioVolumeConfig {
            get {
                return ResourceManager.GetString("AudioVolumeConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string AuthenticationsTableBaseConfig {
            get {
                return ResourceManager.GetString("AuthenticationsTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string AuthorizationsTableBaseConfig {
            get {
                return ResourceManager.GetString("AuthorizationsTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Basic.
        /// </summary>
        internal static string Basic {
            get {
                return ResourceManager.GetString("Basic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Basic configuration.
        /// </summary>
        internal static string BasicConfigItem {
            get {
                return ResourceManager.GetString("BasicConfigItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Basic configuration.
        /// </summary>
        internal static string BasicIxnerenConfig {
            get {
                return ResourceManager.GetString("BasicIxnerenConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Bus configuration.
        /// </summary>
        internal static string BusBaseConfig {
            get {
                return ResourceManager.GetString("BusBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string BusTrapTableConfig {
            get {
                return ResourceManager.GetString("BusTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Basic Camera configuration.
        /// </summary>
        internal static string CameraBasicTableBaseConfig {
            get {
                return ResourceManager.GetString("CameraBasicTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Text inserter system preset configuration.
        /// </summary>
        internal static string CameraPresetTableConfig {
            get {
                return ResourceManager.GetString("CameraPresetTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Script text inserter configuration.
        /// </summary>
        internal static string CameraTextTableConfig {
            get {
                return ResourceManager.GetString("CameraTextTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný User Command Camera configuration.
        /// </summary>
        internal static string CameraUserCmdTableBaseConfig {
            get {
                return ResourceManager.GetString("CameraUserCmdTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný CLI terminal settings configuration.
        /// </summary>
        internal static string CliTerminalSettingsBaseConfig {
            get {
                return ResourceManager.GetString("CliTerminalSettingsBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný CLI login table configuration.
        /// </summary>
        internal static string CliTerminalTableBaseConfig {
            get {
                return ResourceManager.GetString("CliTerminalTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Powersupply configuration.
        /// </summary>
        internal static string Cm4Config {
            get {
                return ResourceManager.GetString("Cm4Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Contacts.
        /// </summary>
        internal static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný DataLogger key configuration.
        /// </summary>
        internal static string DataLoggerKeyTableConfig {
            get {
                return ResourceManager.GetString("DataLoggerKeyTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný DataLogger server configuration.
        /// </summary>
        internal static string DataLoggerServerTableConfig {
            get {
                return ResourceManager.GetString("DataLoggerServerTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný DataLogger URL mode configuration.
        /// </summary>
        internal static string DataLoggerUrlModeTableConfig {
            get {
                return ResourceManager.GetString("DataLoggerUrlModeTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ixneren devices.
        /// </summary>
        internal static string Devices {
            get {
                return ResourceManager.GetString("Devices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Diagnostic.
        /// </summary>
        internal static string DiagnosticHiddenConfig {
            get {
                return ResourceManager.GetString("DiagnosticHiddenConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string DiginTrapTableConfig {
            get {
                return ResourceManager.GetString("DiginTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný DNS.
        /// </summary>
        internal static string DnsIxnerenConfig {
            get {
                return ResourceManager.GetString("DnsIxnerenConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x configuration.
        /// </summary>
        internal static string Dot1xSystemConfig {
            get {
                return ResourceManager.GetString("Dot1xSystemConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Trap destination ip configuration.
        /// </summary>
        internal static string DstIpTrapConfig {
            get {
                return ResourceManager.GetString("DstIpTrapConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dynamic Mac basic status.
        /// </summary>
        internal static string DynamicMacBaseStatus {
            get {
                return ResourceManager.GetString("DynamicMacBaseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dynamic Mac list status.
        /// </summary>
        internal static string DynamicMacListStatus {
            get {
                return ResourceManager.GetString("DynamicMacListStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Backup test configuration.
        /// </summary>
        internal static string EipiBackTestConfig {
            get {
                return ResourceManager.GetString("EipiBackTestConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Communication time configuration.
        /// </summary>
        internal static string EipiCommTimeConfig {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný IEC basic configuration.
        /// </summary>
        internal static string EipiIecBasicConfig {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Input expander configuration.
        /// </summary>
        internal static string EipiIoExpanderConfig {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Lamp configuration.
        /// </summary>
        internal static string EipiLampConfig {
            get {
                return ResourceManager.GetString("EipiLampConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Operational Mode.
        /// </summary>
        internal static string EipiOpModeConfig {
            get {
                return ResourceManager.GetString("EipiOpModeConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Phone configuration.
        /// </summary>
        internal static string EipiPhoneConfig {
            get {
                return ResourceManager.GetString("EipiPhoneConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Radio codec configuration.
        /// </summary>
        internal static string EipiRadioConfig {
            get {
                return ResourceManager.GetString("EipiRadioConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný VoicePrompt configuration.
        /// </summary>
        internal static string EipiVoicePromptConfig {
            get {
                return ResourceManager.GetString("EipiVoicePromptConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný  Ethernet bus basic configuration.
        /// </summary>
        internal static string EthernetBaseConfig {
            get {
                return ResourceManager.GetString("EthernetBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ethernet bus configuration..
        /// </summary>
        internal static string EthernetBbBusV28Config {
            get {
                return ResourceManager.GetString("EthernetBbBusV28Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ethernet bus configuration.
        /// </summary>
        internal static string EthernetBusBaseConfig {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EVA Ethernet bus configuration..
        /// </summary>
        internal static string EthernetEvaConfig {
            get {
                return ResourceManager.GetString("EthernetEvaConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ethernet bus IO configuration.
        /// </summary>
        internal static string EthernetIoBaseConfig {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EVA Ethernet bus configuration..
        /// </summary>
        internal static string EthernetPinEvaConfig {
            get {
                return ResourceManager.GetString("EthernetPinEvaConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Extension.
        /// </summary>
        internal static string Extension {
            get {
                return ResourceManager.GetString("Extension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string EzsinAllTrapTableConfig {
            get {
                return ResourceManager.GetString("EzsinAllTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string EzsinTrapTableConfig {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný APN name prefixes.
        /// </summary>
        internal static string GsmApnConfig {
            get {
                return ResourceManager.GetString("GsmApnConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Basic configuration.
        /// </summary>
        internal static string GsmBusConfig {
            get {
                return ResourceManager.GetString("GsmBusConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SIM configuration.
        /// </summary>
        internal static string GsmSimConfig {
            get {
                return ResourceManager.GetString("GsmSimConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SIM status.
        /// </summary>
        internal static string GsmSimStatus {
            get {
                return ResourceManager.GetString("GsmSimStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMS contacts configuration.
        /// </summary>
        internal static string GsmSmsContactsConfig {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMS limits status.
        /// </summary>
        internal static string GsmSmsLimit {
            get {
                return ResourceManager.GetString("GsmSmsLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMS templates configuration.
        /// </summary>
        internal static string GsmSmsTemplateConfig {
            get {
                return ResourceManager.GetString("GsmSmsTemplateConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný IN SMS templates configuration.
        /// </summary>
        internal static string GsmSmsTemplateInConfig {
            get {
                return ResourceManager.GetString("GsmSmsTemplateInConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný OUT SMS templates configuration.
        /// </summary>
        internal static string GsmSmsTemplateOutConfig {
            get {
                return ResourceManager.GetString("GsmSmsTemplateOutConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný TCP service configuration.
        /// </summary>
        internal static string GsmTcpConfig {
            get {
                return ResourceManager.GetString("GsmTcpConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný High POE status.
        /// </summary>
        internal static string HighPoeStatus {
            get {
                return ResourceManager.GetString("HighPoeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný High.
        /// </summary>
        internal static string HighPriority {
            get {
                return ResourceManager.GetString("HighPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný HW assembly status.
        /// </summary>
        internal static string HwAssemblyStatus {
            get {
                return ResourceManager.GetString("HwAssemblyStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Snooping.
        /// </summary>
        internal static string IgmpV24Config {
            get {
                return ResourceManager.GetString("IgmpV24Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný AAA user.csv.
        /// </summary>
        internal static string ILabel_AaaUserTable {
            get {
                return ResourceManager.GetString("ILabel_AaaUserTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck events.csv.
        /// </summary>
        internal static string ILabel_AppGeutebruckEvent {
            get {
                return ResourceManager.GetString("ILabel_AppGeutebruckEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Geutebruck user commands.csv.
        /// </summary>
        internal static string ILabel_AppGeutebruckUserCmd {
            get {
                return ResourceManager.GetString("ILabel_AppGeutebruckUserCmd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mamba sectors configuration.
        /// </summary>
        internal static string ILabel_AppMambaSector {
            get {
                return ResourceManager.GetString("ILabel_AppMambaSector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný MAMBA units configuration.
        /// </summary>
        internal static string ILabel_AppMambaUnit {
            get {
                return ResourceManager.GetString("ILabel_AppMambaUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect buses configuration.
        /// </summary>
        internal static string ILabel_AppPeridectBus {
            get {
                return ResourceManager.GetString("ILabel_AppPeridectBus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Peridect groups configuration.
        /// </summary>
        internal static string ILabel_AppPeridectGroup {
            get {
                return ResourceManager.GetString("ILabel_AppPeridectGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Sick units configuration..
        /// </summary>
        internal static string ILabel_AppSickUnit {
            get {
                return ResourceManager.GetString("ILabel_AppSickUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný ETH.
        /// </summary>
        internal static string ILabel_BusEth {
            get {
                return ResourceManager.GetString("ILabel_BusEth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Port num.
        /// </summary>
        internal static string ILabel_BusPort {
            get {
                return ResourceManager.GetString("ILabel_BusPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Camera basic configuration.
        /// </summary>
        internal static string ILabel_CamBasic {
            get {
                return ResourceManager.GetString("ILabel_CamBasic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Camera text configuration.
        /// </summary>
        internal static string ILabel_CamText {
            get {
                return ResourceManager.GetString("ILabel_CamText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Camera URL configuration.
        /// </summary>
        internal static string ILabel_CamUrl {
            get {
                return ResourceManager.GetString("ILabel_CamUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Events.
        /// </summary>
        internal static string ILabel_Event {
            get {
                return ResourceManager.GetString("ILabel_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EVA IP Watchdog.
        /// </summary>
        internal static string ILabel_IpWatchdog {
            get {
                return ResourceManager.GetString("ILabel_IpWatchdog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Coming soon....
        /// </summary>
        internal static string ILabel_MiosIn {
            get {
                return ResourceManager.GetString("ILabel_MiosIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Coming soon....
        /// </summary>
        internal static string ILabel_MiosOut {
            get {
                return ResourceManager.GetString("ILabel_MiosOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - TCP buses.
        /// </summary>
        internal static string ILabel_ModbusBusTable {
            get {
                return ResourceManager.GetString("ILabel_ModbusBusTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - registers of all Modbus slaves.
        /// </summary>
        internal static string ILabel_ModbusRegisterTable {
            get {
                return ResourceManager.GetString("ILabel_ModbusRegisterTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - RTU buses.
        /// </summary>
        internal static string ILabel_ModbusRtuSlaveTable {
            get {
                return ResourceManager.GetString("ILabel_ModbusRtuSlaveTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - slaves.
        /// </summary>
        internal static string ILabel_ModbusSlaveTable {
            get {
                return ResourceManager.GetString("ILabel_ModbusSlaveTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - slot for Profibus board.
        /// </summary>
        internal static string ILabel_ModbusSlotTable {
            get {
                return ResourceManager.GetString("ILabel_ModbusSlotTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mapování.
        /// </summary>
        internal static string ILabel_Remap {
            get {
                return ResourceManager.GetString("ILabel_Remap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Remote IP.
        /// </summary>
        internal static string ILabel_RemoteIp {
            get {
                return ResourceManager.GetString("ILabel_RemoteIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ring.
        /// </summary>
        internal static string ILabel_Ring {
            get {
                return ResourceManager.GetString("ILabel_Ring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Segments.
        /// </summary>
        internal static string ILabel_Segment {
            get {
                return ResourceManager.GetString("ILabel_Segment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Adresa smtp.
        /// </summary>
        internal static string ILabel_SmtpAddr {
            get {
                return ResourceManager.GetString("ILabel_SmtpAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Šablona smtp.
        /// </summary>
        internal static string ILabel_SmtpTemplate {
            get {
                return ResourceManager.GetString("ILabel_SmtpTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Static MAC.
        /// </summary>
        internal static string ILabel_StaticMac {
            get {
                return ResourceManager.GetString("ILabel_StaticMac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný TCP Patterns.
        /// </summary>
        internal static string ILabel_TcpPattern {
            get {
                return ResourceManager.GetString("ILabel_TcpPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Trap destination IP address.
        /// </summary>
        internal static string ILabel_TrapDstIp {
            get {
                return ResourceManager.GetString("ILabel_TrapDstIp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný VLAN.
        /// </summary>
        internal static string ILabel_Vlan {
            get {
                return ResourceManager.GetString("ILabel_Vlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Information.
        /// </summary>
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Digital outputs configuration.
        /// </summary>
        internal static string InputDigBaseConfig {
            get {
                return ResourceManager.GetString("InputDigBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Input configuration.
        /// </summary>
        internal static string InputEzsConfig {
            get {
                return ResourceManager.GetString("InputEzsConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Input configuration.
        /// </summary>
        internal static string InputPinBaseConfig {
            get {
                return ResourceManager.GetString("InputPinBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Inputs.
        /// </summary>
        internal static string Inputs {
            get {
                return ResourceManager.GetString("Inputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Inputs mapping table.
        /// </summary>
        internal static string InputsTable {
            get {
                return ResourceManager.GetString("InputsTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný IP basic configuration.
        /// </summary>
        internal static string IpBaseConfig {
            get {
                return ResourceManager.GetString("IpBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný IP configuration.
        /// </summary>
        internal static string IpConfigItem {
            get {
                return ResourceManager.GetString("IpConfigItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný IP.
        /// </summary>
        internal static string IpWatch {
            get {
                return ResourceManager.GetString("IpWatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ip watch configuration.
        /// </summary>
        internal static string IpWatchSwitchConfig {
            get {
                return ResourceManager.GetString("IpWatchSwitchConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný IpWatch Poe basic.
        /// </summary>
        internal static string IpWatchSwitchPoeBaseConfig {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string IpWatchTrapTableConfig {
            get {
                return ResourceManager.GetString("IpWatchTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný LAGs configuration.
        /// </summary>
        internal static string LacpLagConfig {
            get {
                return ResourceManager.GetString("LacpLagConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný LAGs status.
        /// </summary>
        internal static string LacpLagStatus {
            get {
                return ResourceManager.GetString("LacpLagStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný LAG ports configuration.
        /// </summary>
        internal static string LacpPortConfig {
            get {
                return ResourceManager.GetString("LacpPortConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný LAG ports status.
        /// </summary>
        internal static string LacpPortStatus {
            get {
                return ResourceManager.GetString("LacpPortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Licence config.
        /// </summary>
        internal static string LicenceV03Config {
            get {
                return ResourceManager.GetString("LicenceV03Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Licence status.
        /// </summary>
        internal static string LicenceV03Status {
            get {
                return ResourceManager.GetString("LicenceV03Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string LiveCheckTrapConfig {
            get {
                return ResourceManager.GetString("LiveCheckTrapConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Low.
        /// </summary>
        internal static string LowPriority {
            get {
                return ResourceManager.GetString("LowPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mac filtering global state configuration.
        /// </summary>
        internal static string MacFilteringBaseConfig {
            get {
                return ResourceManager.GetString("MacFilteringBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string MiosActionTableConfig {
            get {
                return ResourceManager.GetString("MiosActionTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string MiosActionTableConfig_Group {
            get {
                return ResourceManager.GetString("MiosActionTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mios action version 0x100.
        /// </summary>
        internal static string MiosActionV01Config {
            get {
                return ResourceManager.GetString("MiosActionV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mios local devices configuration.
        /// </summary>
        internal static string MiosDevicesBaseConfig {
            get {
                return ResourceManager.GetString("MiosDevicesBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string MiosEventTableConfig {
            get {
                return ResourceManager.GetString("MiosEventTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string MiosEventTableConfig_Group {
            get {
                return ResourceManager.GetString("MiosEventTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mios event version 0x100.
        /// </summary>
        internal static string MiosEventV01Config {
            get {
                return ResourceManager.GetString("MiosEventV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mios general configuration.
        /// </summary>
        internal static string MiosGeneralBaseConfig {
            get {
                return ResourceManager.GetString("MiosGeneralBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mirroring configuration.
        /// </summary>
        internal static string MirroringBaseConfig {
            get {
                return ResourceManager.GetString("MirroringBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - TCP buses.
        /// </summary>
        internal static string ModbusBusTableConfig {
            get {
                return ResourceManager.GetString("ModbusBusTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - TCP buses.
        /// </summary>
        internal static string ModbusBusTableConfig_Group {
            get {
                return ResourceManager.GetString("ModbusBusTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus master configuration.
        /// </summary>
        internal static string ModbusMasterConfig {
            get {
                return ResourceManager.GetString("ModbusMasterConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - registers of all Modbus slaves.
        /// </summary>
        internal static string ModbusRegisterTableConfig {
            get {
                return ResourceManager.GetString("ModbusRegisterTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - registers of all Modbus slaves.
        /// </summary>
        internal static string ModbusRegisterTableConfig_Group {
            get {
                return ResourceManager.GetString("ModbusRegisterTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - RTU buses.
        /// </summary>
        internal static string ModbusRtuSlaveTableConfig {
            get {
                return ResourceManager.GetString("ModbusRtuSlaveTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný MService Monitoring tool configurationodbus configuration - RTU buses.
        /// </summary>
        internal static string ModbusRtuSlaveTableConfig_Group {
            get {
                return ResourceManager.GetString("ModbusRtuSlaveTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus basic configuration.
        /// </summary>
        internal static string ModbusSlaveConfig {
            get {
                return ResourceManager.GetString("ModbusSlaveConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - slaves.
        /// </summary>
        internal static string ModbusSlaveTableConfig {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - slaves.
        /// </summary>
        internal static string ModbusSlaveTableConfig_Group {
            get {
                return ResourceManager.GetString("ModbusSlaveTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - slot for Profibus board.
        /// </summary>
        internal static string ModbusSlotTableConfig {
            get {
                return ResourceManager.GetString("ModbusSlotTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus configuration - slot for Profibus board.
        /// </summary>
        internal static string ModbusSlotTableConfig_Group {
            get {
                return ResourceManager.GetString("ModbusSlotTableConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Modbus TCP slave configuration.
        /// </summary>
        internal static string ModbusTcpSlaveConfig {
            get {
                return ResourceManager.GetString("ModbusTcpSlaveConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string OamEfmTrapTableConfig {
            get {
                return ResourceManager.GetString("OamEfmTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Digital outputs configuration.
        /// </summary>
        internal static string OutputDigBaseConfig {
            get {
                return ResourceManager.GetString("OutputDigBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Output configuration.
        /// </summary>
        internal static string OutputPinBaseConfig {
            get {
                return ResourceManager.GetString("OutputPinBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Outputs mapping table.
        /// </summary>
        internal static string OutputRemapEvaConfig {
            get {
                return ResourceManager.GetString("OutputRemapEvaConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Outputs mapping table.
        /// </summary>
        internal static string OutputRemapSwitchConfig {
            get {
                return ResourceManager.GetString("OutputRemapSwitchConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Outputs.
        /// </summary>
        internal static string Outputs {
            get {
                return ResourceManager.GetString("Outputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Operation modes configuration.
        /// </summary>
        internal static string PoePowerBaseConfig {
            get {
                return ResourceManager.GetString("PoePowerBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Global status.
        /// </summary>
        internal static string PoePowerBaseStatus {
            get {
                return ResourceManager.GetString("PoePowerBaseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Alias.
        /// </summary>
        internal static string PortAliasBaseConfig {
            get {
                return ResourceManager.GetString("PortAliasBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Atu configuration.
        /// </summary>
        internal static string PortAtuBaseConfig {
            get {
                return ResourceManager.GetString("PortAtuBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string PortAuthTrapTableConfig {
            get {
                return ResourceManager.GetString("PortAuthTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Port status.
        /// </summary>
        internal static string PortBaseStatus {
            get {
                return ResourceManager.GetString("PortBaseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Basic status.
        /// </summary>
        internal static string PortBasicStatus {
            get {
                return ResourceManager.GetString("PortBasicStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Port control configuration.
        /// </summary>
        internal static string PortControlBaseConfig {
            get {
                return ResourceManager.GetString("PortControlBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x authenticator configuration.
        /// </summary>
        internal static string PortDot1xAuthConfig {
            get {
                return ResourceManager.GetString("PortDot1xAuthConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x authenticator diagnostic status.
        /// </summary>
        internal static string PortDot1xDiagStatus {
            get {
                return ResourceManager.GetString("PortDot1xDiagStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x authenticator 6 second filter configuration.
        /// </summary>
        internal static string PortDot1xPae6SConfig {
            get {
                return ResourceManager.GetString("PortDot1xPae6SConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x PAE configuration.
        /// </summary>
        internal static string PortDot1xPaeConfig {
            get {
                return ResourceManager.GetString("PortDot1xPaeConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x PAE status.
        /// </summary>
        internal static string PortDot1xPaeStatus {
            get {
                return ResourceManager.GetString("PortDot1xPaeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x auth session status.
        /// </summary>
        internal static string PortDot1xSessionStatus {
            get {
                return ResourceManager.GetString("PortDot1xSessionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x auth state status.
        /// </summary>
        internal static string PortDot1xStateStatus {
            get {
                return ResourceManager.GetString("PortDot1xStateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x auth stats status.
        /// </summary>
        internal static string PortDot1xStatsStatus {
            get {
                return ResourceManager.GetString("PortDot1xStatsStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x supplicant configuration.
        /// </summary>
        internal static string PortDot1xSuppConfig {
            get {
                return ResourceManager.GetString("PortDot1xSuppConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x supplicant state status.
        /// </summary>
        internal static string PortDot1xSuppStateStatus {
            get {
                return ResourceManager.GetString("PortDot1xSuppStateStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Dot1x supplicant stats status.
        /// </summary>
        internal static string PortDot1xSuppStatsStatus {
            get {
                return ResourceManager.GetString("PortDot1xSuppStatsStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mirroring.
        /// </summary>
        internal static string PortMirrorBaseConfig {
            get {
                return ResourceManager.GetString("PortMirrorBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Oam Efm configuration.
        /// </summary>
        internal static string PortOamEfmBaseConfig {
            get {
                return ResourceManager.GetString("PortOamEfmBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Oam Efm status.
        /// </summary>
        internal static string PortOamEfmBaseStatus {
            get {
                return ResourceManager.GetString("PortOamEfmBaseStatus", resourceCulture);
            }
        }
        
        internal static string PortPoe2384Status {
            get {
                return ResourceManager.GetString("PortPoe2384Status", resourceCulture);
            }
        }
        
        internal static string PortPoe2384V20Config {
            get {
                return ResourceManager.GetString("PortPoe2384V20Config", resourceCulture);
            }
        }
        
        internal static string PortPoeBaseConfig {
            get {
                return ResourceManager.GetString("PortPoeBaseConfig", resourceCulture);
            }
        }
        
        internal static string PortPoeBaseStatus {
            get {
                return ResourceManager.GetString("PortPoeBaseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string PortPoETrapTableConfig {
            get {
                return ResourceManager.GetString("PortPoETrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Port priority configuration.
        /// </summary>
        internal static string PortPriorityBaseConfig {
            get {
                return ResourceManager.GetString("PortPriorityBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Rate ingress limit configuraton.
        /// </summary>
        internal static string PortRateInBaseConfig {
            get {
                return ResourceManager.GetString("PortRateInBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Rate egress limit configuraton.
        /// </summary>
        internal static string PortRateOutBaseConfig {
            get {
                return ResourceManager.GetString("PortRateOutBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Port.
        /// </summary>
        internal static string Ports {
            get {
                return ResourceManager.GetString("Ports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SFP diagnostic configuration.
        /// </summary>
        internal static string PortSfpDiagnosticConfig {
            get {
                return ResourceManager.GetString("PortSfpDiagnosticConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SFP status.
        /// </summary>
        internal static string PortSfpStatus {
            get {
                return ResourceManager.GetString("PortSfpStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Stats configuration.
        /// </summary>
        internal static string PortStatsBaseStatus {
            get {
                return ResourceManager.GetString("PortStatsBaseStatus", resourceCulture);
            }
        }
        
        internal static string PortTrapTableBaseConfig {
            get {
                return ResourceManager.GetString("PortTrapTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný VLAN configuration.
        /// </summary>
        internal static string PortVlanBaseConfig {
            get {
                return ResourceManager.GetString("PortVlanBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Primary.
        /// </summary>
        internal static string Primary {
            get {
                return ResourceManager.GetString("Primary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Radius.
        /// </summary>
        internal static string RadiusIxnerenConfig {
            get {
                return ResourceManager.GetString("RadiusIxnerenConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Radius G065.
        /// </summary>
        internal static string RadiusIxnerenGV04Config {
            get {
                return ResourceManager.GetString("RadiusIxnerenGV04Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Radius access.
        /// </summary>
        internal static string RAIpV01Config {
            get {
                return ResourceManager.GetString("RAIpV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mapping configuration.
        /// </summary>
        internal static string RemapBaseConfig {
            get {
                return ResourceManager.GetString("RemapBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Mapping configuration.
        /// </summary>
        internal static string Remaps {
            get {
                return ResourceManager.GetString("Remaps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in remap2table state!.
        /// </summary>
        internal static string RemapTable2Config {
            get {
                return ResourceManager.GetString("RemapTable2Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in remap2table state!.
        /// </summary>
        internal static string RemapTable2Config_Group {
            get {
                return ResourceManager.GetString("RemapTable2Config_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in remap2table state!.
        /// </summary>
        internal static string RemapTable2MaxiConfig {
            get {
                return ResourceManager.GetString("RemapTable2MaxiConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in remap2table state!.
        /// </summary>
        internal static string RemapTable2MaxiConfig_Group {
            get {
                return ResourceManager.GetString("RemapTable2MaxiConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Remap table 2 parameter configuration.
        /// </summary>
        internal static string RemapTable2ParamConfig {
            get {
                return ResourceManager.GetString("RemapTable2ParamConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ring basic configuration.
        /// </summary>
        internal static string RingBaseConfig {
            get {
                return ResourceManager.GetString("RingBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ring state index.
        /// </summary>
        internal static string RingBaseIdxStatus {
            get {
                return ResourceManager.GetString("RingBaseIdxStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ring idx status.
        /// </summary>
        internal static string RingIxnerenIdxStatus {
            get {
                return ResourceManager.GetString("RingIxnerenIdxStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Ring status.
        /// </summary>
        internal static string RingIxnerenStatus {
            get {
                return ResourceManager.GetString("RingIxnerenStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string RingTrapTableConfig {
            get {
                return ResourceManager.GetString("RingTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Secondary.
        /// </summary>
        internal static string Secondary {
            get {
                return ResourceManager.GetString("Secondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Security.
        /// </summary>
        internal static string SecurityIxnerenConfig {
            get {
                return ResourceManager.GetString("SecurityIxnerenConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Segment ring configuration.
        /// </summary>
        internal static string SegmentRingIoConfig {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Segments.
        /// </summary>
        internal static string Segments {
            get {
                return ResourceManager.GetString("Segments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Services.
        /// </summary>
        internal static string Services {
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný ETH configuration EVA modules.
        /// </summary>
        internal static string SlotBbConfig {
            get {
                return ResourceManager.GetString("SlotBbConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP addresses configuration.
        /// </summary>
        internal static string SmtpAddressesBaseConfig {
            get {
                return ResourceManager.GetString("SmtpAddressesBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP addresses configuration.
        /// </summary>
        internal static string SmtpAddressesBaseConfig_Group {
            get {
                return ResourceManager.GetString("SmtpAddressesBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP.
        /// </summary>
        internal static string SmtpConfig {
            get {
                return ResourceManager.GetString("SmtpConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP v1.2.
        /// </summary>
        internal static string SmtpConfigV12 {
            get {
                return ResourceManager.GetString("SmtpConfigV12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP config.
        /// </summary>
        internal static string SmtpLineConfig {
            get {
                return ResourceManager.GetString("SmtpLineConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Smtp logger config.
        /// </summary>
        internal static string SmtpLoggerConfigV12 {
            get {
                return ResourceManager.GetString("SmtpLoggerConfigV12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP templates configuration.
        /// </summary>
        internal static string SmtpTemplatesBaseConfig {
            get {
                return ResourceManager.GetString("SmtpTemplatesBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SMTP templates configuration.
        /// </summary>
        internal static string SmtpTemplatesBaseConfig_Group {
            get {
                return ResourceManager.GetString("SmtpTemplatesBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SNMP basic configuration.
        /// </summary>
        internal static string SnmpBaseConfig {
            get {
                return ResourceManager.GetString("SnmpBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Snmp set config.
        /// </summary>
        internal static string SnmpSetTrapConfig {
            get {
                return ResourceManager.GetString("SnmpSetTrapConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný SNTP basic configuration.
        /// </summary>
        internal static string SntpBaseConfig {
            get {
                return ResourceManager.GetString("SntpBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Static Mac configuration.
        /// </summary>
        internal static string StaticMac6097Config {
            get {
                return ResourceManager.GetString("StaticMac6097Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Supply.
        /// </summary>
        internal static string Supply {
            get {
                return ResourceManager.GetString("Supply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Supply status.
        /// </summary>
        internal static string SupplyBaseStatus {
            get {
                return ResourceManager.GetString("SupplyBaseStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Syslog.
        /// </summary>
        internal static string SyslogServersConfig {
            get {
                return ResourceManager.GetString("SyslogServersConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Syslog.
        /// </summary>
        internal static string SyslogV01Config {
            get {
                return ResourceManager.GetString("SyslogV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný TACACS+ user list configuration.
        /// </summary>
        internal static string TacacsPlusTableBaseConfig {
            get {
                return ResourceManager.GetString("TacacsPlusTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string TamperTableConfig {
            get {
                return ResourceManager.GetString("TamperTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný TCP.
        /// </summary>
        internal static string Tcp {
            get {
                return ResourceManager.GetString("Tcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný EVA TCP Connection basic configuration.
        /// </summary>
        internal static string TcpConnEventGlobalV01Config {
            get {
                return ResourceManager.GetString("TcpConnEventGlobalV01Config", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný TCP pattern configuration.
        /// </summary>
        internal static string TcpConnEventPatternBaseConfig {
            get {
                return ResourceManager.GetString("TcpConnEventPatternBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný TCP pattern configuration.
        /// </summary>
        internal static string TcpConnEventPatternBaseConfig_Group {
            get {
                return ResourceManager.GetString("TcpConnEventPatternBaseConfig_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in dit_vector!.
        /// </summary>
        internal static string TcpTrapTableConfig {
            get {
                return ResourceManager.GetString("TcpTrapTableConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Board temperature.
        /// </summary>
        internal static string TemperatureBoardStatus {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus", resourceCulture);
            }
        }
        
        internal static string TemperatureTrapBaseConfig {
            get {
                return ResourceManager.GetString("TemperatureTrapBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Template.
        /// </summary>
        internal static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Terminals.
        /// </summary>
        internal static string Terminals {
            get {
                return ResourceManager.GetString("Terminals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Time status.
        /// </summary>
        internal static string TimeStatus {
            get {
                return ResourceManager.GetString("TimeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Topology.
        /// </summary>
        internal static string Topology {
            get {
                return ResourceManager.GetString("Topology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Topology mode configuration.
        /// </summary>
        internal static string TopologyModeBaseConfig {
            get {
                return ResourceManager.GetString("TopologyModeBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný RSTP basic configuration.
        /// </summary>
        internal static string TopologyRstpBasicConfig {
            get {
                return ResourceManager.GetString("TopologyRstpBasicConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný RSTP basic status.
        /// </summary>
        internal static string TopologyRstpBasicStatus {
            get {
                return ResourceManager.GetString("TopologyRstpBasicStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný RSTP port configuration.
        /// </summary>
        internal static string TopologyRstpPortConfig {
            get {
                return ResourceManager.GetString("TopologyRstpPortConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný RSTP port status.
        /// </summary>
        internal static string TopologyRstpPortStatus {
            get {
                return ResourceManager.GetString("TopologyRstpPortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný USB status trap configuration.
        /// </summary>
        internal static string UsbStatusTrapConfig {
            get {
                return ResourceManager.GetString("UsbStatusTrapConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný Warning! Changing Index order requires `unit reset` in CLI to apply table change to mios subsystem! Warning! Changing Index order requires `unit reset` in CLI to update effects in radius/iomap/eosr/eri-n*.
        /// </summary>
        internal static string UsersTableBaseConfig {
            get {
                return ResourceManager.GetString("UsersTableBaseConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný VLAN.
        /// </summary>
        internal static string Vlan {
            get {
                return ResourceManager.GetString("Vlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný řetězec podobný VLAN basic configuration.
        /// </summary>
        internal static string VlanBaseConfig {
            get {
                return ResourceManager.GetString("VlanBaseConfig", resourceCulture);
            }
        }
        
        internal static string VoltageTrapBaseConfig {
            get {
                return ResourceManager.GetString("VoltageTrapBaseConfig", resourceCulture);
            }
        }
    }
}
