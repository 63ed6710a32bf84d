namespace IXNEREN.Translates.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ConfigPropertyStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigPropertyStrings() {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache usata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXNEREN.Translates.Resources.ConfigPropertyStrings", typeof(ConfigPropertyStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        internal static string AccountingsTableV02Config_Method1 {
            get {
                return ResourceManager.GetString("AccountingsTableV02Config_Method1", resourceCulture);
            }
        }
        
        internal static string AccountingsTableV02Config_Method2 {
            get {
                return ResourceManager.GetString("AccountingsTableV02Config_Method2", resourceCulture);
            }
        }
        
        internal static string AccountingsTableV02Config_Method3 {
            get {
                return ResourceManager.GetString("AccountingsTableV02Config_Method3", resourceCulture);
            }
        }
        
        internal static string AccountingsTableV02Config_Name {
            get {
                return ResourceManager.GetString("AccountingsTableV02Config_Name", resourceCulture);
            }
        }
        
        internal static string AppElFarGeneralV01Config_Enable {
            get {
                return ResourceManager.GetString("AppElFarGeneralV01Config_Enable", resourceCulture);
            }
        }
        
        internal static string AppElFarGeneralV01Config_ServerIp {
            get {
                return ResourceManager.GetString("AppElFarGeneralV01Config_ServerIp", resourceCulture);
            }
        }
        
        internal static string AppElFarGeneralV01Config_ServerPort {
            get {
                return ResourceManager.GetString("AppElFarGeneralV01Config_ServerPort", resourceCulture);
            }
        }
        
        internal static string AppEzaBusesTableConfig_Enabled {
            get {
                return ResourceManager.GetString("AppEzaBusesTableConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AppEzaCmdConfig_CmdScan {
            get {
                return ResourceManager.GetString("AppEzaCmdConfig_CmdScan", resourceCulture);
            }
        }
        
        internal static string AppEzaCmdConfig_CmdSetAddr {
            get {
                return ResourceManager.GetString("AppEzaCmdConfig_CmdSetAddr", resourceCulture);
            }
        }
        
        internal static string AppEzaCmdConfig_CmdSetSpeed {
            get {
                return ResourceManager.GetString("AppEzaCmdConfig_CmdSetSpeed", resourceCulture);
            }
        }
        
        internal static string AppEzaUnitsTableConfig_Address {
            get {
                return ResourceManager.GetString("AppEzaUnitsTableConfig_Address", resourceCulture);
            }
        }
        
        internal static string AppEzaUnitsTableConfig_Description {
            get {
                return ResourceManager.GetString("AppEzaUnitsTableConfig_Description", resourceCulture);
            }
        }
        
        internal static string AppEzaUnitsTableConfig_Enabled {
            get {
                return ResourceManager.GetString("AppEzaUnitsTableConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AppGeutebruckEventsTableV01Config_EventName {
            get {
                return ResourceManager.GetString("AppGeutebruckEventsTableV01Config_EventName", resourceCulture);
            }
        }
        
        internal static string AppGeutebruckGeneralV01Config_Enable {
            get {
                return ResourceManager.GetString("AppGeutebruckGeneralV01Config_Enable", resourceCulture);
            }
        }
        
        internal static string AppGeutebruckGeneralV01Config_ServerIp {
            get {
                return ResourceManager.GetString("AppGeutebruckGeneralV01Config_ServerIp", resourceCulture);
            }
        }
        
        internal static string AppGeutebruckGeneralV01Config_ServerPort {
            get {
                return ResourceManager.GetString("AppGeutebruckGeneralV01Config_ServerPort", resourceCulture);
            }
        }
        
        internal static string AppGeutebruckUserCmdsTableV01Config_Command {
            get {
                return ResourceManager.GetString("AppGeutebruckUserCmdsTableV01Config_Command", resourceCulture);
            }
        }
        
        internal static string AppMambaBusBaseConfig_Enable {
            get {
                return ResourceManager.GetString("AppMambaBusBaseConfig_Enable", resourceCulture);
            }
        }
        
        internal static string AppMambaSectorBaseConfig_Enable {
            get {
                return ResourceManager.GetString("AppMambaSectorBaseConfig_Enable", resourceCulture);
            }
        }
        
        internal static string AppMambaSectorBaseConfig_TimeWindow {
            get {
                return ResourceManager.GetString("AppMambaSectorBaseConfig_TimeWindow", resourceCulture);
            }
        }
        
        internal static string AppMambaSectorBaseConfig_Unit1Index {
            get {
                return ResourceManager.GetString("AppMambaSectorBaseConfig_Unit1Index", resourceCulture);
            }
        }
        
        internal static string AppMambaSectorBaseConfig_Unit2Index {
            get {
                return ResourceManager.GetString("AppMambaSectorBaseConfig_Unit2Index", resourceCulture);
            }
        }
        
        internal static string AppPelcoBusesTableConfig_Enabled {
            get {
                return ResourceManager.GetString("AppPelcoBusesTableConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AppPeridectBusBaseConfig_AutoQueryPVJList {
            get {
                return ResourceManager.GetString("AppPeridectBusBaseConfig_AutoQueryPVJList", resourceCulture);
            }
        }
        
        internal static string AppPeridectBusBaseConfig_ConnectionTimeout {
            get {
                return ResourceManager.GetString("AppPeridectBusBaseConfig_ConnectionTimeout", resourceCulture);
            }
        }
        
        internal static string AppPeridectBusBaseConfig_EnableAutoQuery {
            get {
                return ResourceManager.GetString("AppPeridectBusBaseConfig_EnableAutoQuery", resourceCulture);
            }
        }
        
        internal static string AppPeridectGroupBaseConfig_GroupPDSList {
            get {
                return ResourceManager.GetString("AppPeridectGroupBaseConfig_GroupPDSList", resourceCulture);
            }
        }
        
        internal static string AppPeridectOutputsBaseConfig_PIOOutputs {
            get {
                return ResourceManager.GetString("AppPeridectOutputsBaseConfig_PIOOutputs", resourceCulture);
            }
        }
        
        internal static string AppPeridectOutputsBaseConfig_PVJOutputs {
            get {
                return ResourceManager.GetString("AppPeridectOutputsBaseConfig_PVJOutputs", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitBaseConfig_Enable {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitBaseConfig_Enable", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitBaseConfig_IpAddress {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitBaseConfig_IpAddress", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitBaseConfig_Password {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitBaseConfig_Password", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitBaseConfig_RtuKey {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitBaseConfig_RtuKey", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitBaseConfig_Username {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitBaseConfig_Username", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllAggregationsAlarm1Trap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllAggregationsAlarm1Trap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllAggregationsAlarm2Trap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllAggregationsAlarm2Trap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllAggregationsPreAlarmTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllAggregationsPreAlarmTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllCamerasError1Trap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllCamerasError1Trap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllCamerasError2Trap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllCamerasError2Trap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllDevicesErrorReadingTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllDevicesErrorReadingTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllDevicesErrorWritingTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllDevicesErrorWritingTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllInputsAlarmTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllInputsAlarmTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllInputsSabotageTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllInputsSabotageTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllLCPInputsAlarmTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllLCPInputsAlarmTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllLCPInputsMissingTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllLCPInputsMissingTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllLCPInputsSabotageTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllLCPInputsSabotageTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllLogicalsValueTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllLogicalsValueTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllOutputsValueTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllOutputsValueTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllSensorsAlarm1Trap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllSensorsAlarm1Trap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllSensorsAlarm2Trap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllSensorsAlarm2Trap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_AllSensorsPreAlarmTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_AllSensorsPreAlarmTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitConnectionTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitConnectionTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitDSPonLCP1ErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitDSPonLCP1ErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitDSPonLCP2ErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitDSPonLCP2ErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitEthernetErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitEthernetErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1ActiveTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1ActiveTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1DesignatedSlaveTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1DesignatedSlaveTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1ErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1ErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1ModeTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1ModeTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1NotActiveBusTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1NotActiveBusTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1PowerUpTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP1PowerUpTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2ActiveTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2ActiveTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2DesignatedSlaveTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2DesignatedSlaveTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2ErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2ErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2ModeTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2ModeTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2NotActiveBusTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2NotActiveBusTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2PowerUpTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitLCP2PowerUpTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitModbusCUPErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitModbusCUPErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitModbusTCPErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitModbusTCPErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitOnvifErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitOnvifErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitRealTimeClockErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitRealTimeClockErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitTemperature1ErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitTemperature1ErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppPeridectPlusUnitTrapBaseTableConfig_UnitTemperature2ErrorTrap {
            get {
                return ResourceManager.GetString("AppPeridectPlusUnitTrapBaseTableConfig_UnitTemperature2ErrorTrap", resourceCulture);
            }
        }
        
        internal static string AppR62BusesTableConfig_Enabled {
            get {
                return ResourceManager.GetString("AppR62BusesTableConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AppR62BusesTableConfig_MaxSpeed {
            get {
                return ResourceManager.GetString("AppR62BusesTableConfig_MaxSpeed", resourceCulture);
            }
        }
        
        internal static string AppR62UnitsTableConfig_Address {
            get {
                return ResourceManager.GetString("AppR62UnitsTableConfig_Address", resourceCulture);
            }
        }
        
        internal static string AppR62UnitsTableConfig_Description {
            get {
                return ResourceManager.GetString("AppR62UnitsTableConfig_Description", resourceCulture);
            }
        }
        
        internal static string AppR62UnitsTableConfig_Enabled {
            get {
                return ResourceManager.GetString("AppR62UnitsTableConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AppR62UnitsTableConfig_Info {
            get {
                return ResourceManager.GetString("AppR62UnitsTableConfig_Info", resourceCulture);
            }
        }
        
        internal static string AppRedwallGeneralV01Config_Enable {
            get {
                return ResourceManager.GetString("AppRedwallGeneralV01Config_Enable", resourceCulture);
            }
        }
        
        internal static string AppRedwallGeneralV01Config_UdpPort {
            get {
                return ResourceManager.GetString("AppRedwallGeneralV01Config_UdpPort", resourceCulture);
            }
        }
        
        internal static string AppSickUnitTableBaseConfig_Enable {
            get {
                return ResourceManager.GetString("AppSickUnitTableBaseConfig_Enable", resourceCulture);
            }
        }
        
        internal static string AppSickUnitTableBaseConfig_Ip {
            get {
                return ResourceManager.GetString("AppSickUnitTableBaseConfig_Ip", resourceCulture);
            }
        }
        
        internal static string AppVAlertBusesTableConfig_Enabled {
            get {
                return ResourceManager.GetString("AppVAlertBusesTableConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AppVAlertBusesTableConfig_Line1Zone {
            get {
                return ResourceManager.GetString("AppVAlertBusesTableConfig_Line1Zone", resourceCulture);
            }
        }
        
        internal static string AppVAlertBusesTableConfig_Line2Zone {
            get {
                return ResourceManager.GetString("AppVAlertBusesTableConfig_Line2Zone", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_ChannelsMode {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_ChannelsMode", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_Codec {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_Codec", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_EchoCancel {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_EchoCancel", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_Format {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_Format", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_InputGain {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_InputGain", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_InputMode {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_InputMode", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_Level {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_Level", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_MaxAutogain {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_MaxAutogain", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_Mode {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_Mode", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_Samplerate {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_Samplerate", resourceCulture);
            }
        }
        
        internal static string AudioChBaseConfig_Volume {
            get {
                return ResourceManager.GetString("AudioChBaseConfig_Volume", resourceCulture);
            }
        }
        
        internal static string AudioChObretoV20Config_EchoCancel {
            get {
                return ResourceManager.GetString("AudioChObretoV20Config_EchoCancel", resourceCulture);
            }
        }
        
        internal static string AudioChObretoV20Config_InputGain {
            get {
                return ResourceManager.GetString("AudioChObretoV20Config_InputGain", resourceCulture);
            }
        }
        
        internal static string AudioChObretoV20Config_MaxAutogain {
            get {
                return ResourceManager.GetString("AudioChObretoV20Config_MaxAutogain", resourceCulture);
            }
        }
        
        internal static string AudioChObretoV20Config_Volume {
            get {
                return ResourceManager.GetString("AudioChObretoV20Config_Volume", resourceCulture);
            }
        }
        
        internal static string AudioEthBaseConfig_RxAddr {
            get {
                return ResourceManager.GetString("AudioEthBaseConfig_RxAddr", resourceCulture);
            }
        }
        
        internal static string AudioEthBaseConfig_RxPort {
            get {
                return ResourceManager.GetString("AudioEthBaseConfig_RxPort", resourceCulture);
            }
        }
        
        internal static string AudioEthBaseConfig_TxAddr {
            get {
                return ResourceManager.GetString("AudioEthBaseConfig_TxAddr", resourceCulture);
            }
        }
        
        internal static string AudioEthBaseConfig_TxPort {
            get {
                return ResourceManager.GetString("AudioEthBaseConfig_TxPort", resourceCulture);
            }
        }
        
        internal static string AudioFileV04Config_Files {
            get {
                return ResourceManager.GetString("AudioFileV04Config_Files", resourceCulture);
            }
        }
        
        internal static string AudioStreamConfig_BytesPerFrame {
            get {
                return ResourceManager.GetString("AudioStreamConfig_BytesPerFrame", resourceCulture);
            }
        }
        
        internal static string AudioStreamConfig_Codec {
            get {
                return ResourceManager.GetString("AudioStreamConfig_Codec", resourceCulture);
            }
        }
        
        internal static string AudioStreamConfig_Enabled {
            get {
                return ResourceManager.GetString("AudioStreamConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string AudioStreamConfig_Mode {
            get {
                return ResourceManager.GetString("AudioStreamConfig_Mode", resourceCulture);
            }
        }
        
        internal static string AudioStreamConfig_MultiIp {
            get {
                return ResourceManager.GetString("AudioStreamConfig_MultiIp", resourceCulture);
            }
        }
        
        internal static string AudioStreamConfig_MultiPort {
            get {
                return ResourceManager.GetString("AudioStreamConfig_MultiPort", resourceCulture);
            }
        }
        
        internal static string AudioStreamV37Config_Codec {
            get {
                return ResourceManager.GetString("AudioStreamV37Config_Codec", resourceCulture);
            }
        }
        
        internal static string AudioStreamV37Config_Enabled {
            get {
                return ResourceManager.GetString("AudioStreamV37Config_Enabled", resourceCulture);
            }
        }
        
        internal static string AudioStreamV37Config_Mode {
            get {
                return ResourceManager.GetString("AudioStreamV37Config_Mode", resourceCulture);
            }
        }
        
        internal static string AudioStreamV37Config_MultiIp {
            get {
                return ResourceManager.GetString("AudioStreamV37Config_MultiIp", resourceCulture);
            }
        }
        
        internal static string AudioStreamV37Config_MultiPort {
            get {
                return ResourceManager.GetString("AudioStreamV37Config_MultiPort", resourceCulture);
            }
        }
        
        internal static string AudioStreamV38Config_Codec {
            get {
                return ResourceManager.GetString("AudioStreamV38Config_Codec", resourceCulture);
            }
        }
        
        internal static string AudioStreamV38Config_Enabled {
            get {
                return ResourceManager.GetString("AudioStreamV38Config_Enabled", resourceCulture);
            }
        }
        
        internal static string AudioStreamV38Config_Mode {
            get {
                return ResourceManager.GetString("AudioStreamV38Config_Mode", resourceCulture);
            }
        }
        
        internal static string AudioStreamV38Config_MultiIp {
            get {
                return ResourceManager.GetString("AudioStreamV38Config_MultiIp", resourceCulture);
            }
        }
        
        internal static string AudioStreamV38Config_MultiPort {
            get {
                return ResourceManager.GetString("AudioStreamV38Config_MultiPort", resourceCulture);
            }
        }
        
        internal static string AudioVolumeConfig_Gain {
            get {
                return ResourceManager.GetString("AudioVolumeConfig_Gain", resourceCulture);
            }
        }
        
        internal static string AudioVolumeConfig_MaxGain {
            get {
                return ResourceManager.GetString("AudioVolumeConfig_MaxGain", resourceCulture);
            }
        }
        
        internal static string AudioVolumeConfig_SciBass {
            get {
                return ResourceManager.GetString("AudioVolumeConfig_SciBass", resourceCulture);
            }
        }
        
        internal static string AudioVolumeConfig_VolumeLeft {
            get {
                return ResourceManager.GetString("AudioVolumeConfig_VolumeLeft", resourceCulture);
            }
        }
        
        internal static string AudioVolumeConfig_VolumeRight {
            get {
                return ResourceManager.GetString("AudioVolumeConfig_VolumeRight", resourceCulture);
            }
        }
        
        internal static string AuthenticationsTableV02Config_Method1 {
            get {
                return ResourceManager.GetString("AuthenticationsTableV02Config_Method1", resourceCulture);
            }
        }
        
        internal static string AuthenticationsTableV02Config_Method2 {
            get {
                return ResourceManager.GetString("AuthenticationsTableV02Config_Method2", resourceCulture);
            }
        }
        
        internal static string AuthenticationsTableV02Config_Method3 {
            get {
                return ResourceManager.GetString("AuthenticationsTableV02Config_Method3", resourceCulture);
            }
        }
        
        internal static string AuthenticationsTableV02Config_Name {
            get {
                return ResourceManager.GetString("AuthenticationsTableV02Config_Name", resourceCulture);
            }
        }
        
        internal static string AuthorizationsTableV02Config_Method1 {
            get {
                return ResourceManager.GetString("AuthorizationsTableV02Config_Method1", resourceCulture);
            }
        }
        
        internal static string AuthorizationsTableV02Config_Method2 {
            get {
                return ResourceManager.GetString("AuthorizationsTableV02Config_Method2", resourceCulture);
            }
        }
        
        internal static string AuthorizationsTableV02Config_Method3 {
            get {
                return ResourceManager.GetString("AuthorizationsTableV02Config_Method3", resourceCulture);
            }
        }
        
        internal static string AuthorizationsTableV02Config_Name {
            get {
                return ResourceManager.GetString("AuthorizationsTableV02Config_Name", resourceCulture);
            }
        }
        
        internal static string BasicBaseConfig_BootloaderVersion {
            get {
                return ResourceManager.GetString("BasicBaseConfig_BootloaderVersion", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_BusRxTrapOverTime {
            get {
                return ResourceManager.GetString("BusBaseConfig_BusRxTrapOverTime", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_BusTxTrapOverTime {
            get {
                return ResourceManager.GetString("BusBaseConfig_BusTxTrapOverTime", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_CheckTimeout {
            get {
                return ResourceManager.GetString("BusBaseConfig_CheckTimeout", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_DataBits {
            get {
                return ResourceManager.GetString("BusBaseConfig_DataBits", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_DevExpcMap {
            get {
                return ResourceManager.GetString("BusBaseConfig_DevExpcMap", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_FullDuplex {
            get {
                return ResourceManager.GetString("BusBaseConfig_FullDuplex", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_ManualSpeed {
            get {
                return ResourceManager.GetString("BusBaseConfig_ManualSpeed", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_Mode {
            get {
                return ResourceManager.GetString("BusBaseConfig_Mode", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_Parity {
            get {
                return ResourceManager.GetString("BusBaseConfig_Parity", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_Port {
            get {
                return ResourceManager.GetString("BusBaseConfig_Port", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_Speed {
            get {
                return ResourceManager.GetString("BusBaseConfig_Speed", resourceCulture);
            }
        }
        
        internal static string BusBaseConfig_StopBits {
            get {
                return ResourceManager.GetString("BusBaseConfig_StopBits", resourceCulture);
            }
        }
        
        internal static string BusTrapTableConfig_BusRxTrapOverTime {
            get {
                return ResourceManager.GetString("BusTrapTableConfig_BusRxTrapOverTime", resourceCulture);
            }
        }
    }
}
