namespace IXNEREN.Translates.Resources {
    internal partial class ConfigPropertyStrings {
        
        internal static string BusTrapTableConfig_BusTxTrapOverTime {
            get {
                return ResourceManager.GetString("BusTrapTableConfig_BusTxTrapOverTime", resourceCulture);
            }
        }
        internal static string CameraBasicTableBaseConfig_Ip {
            get {
                return ResourceManager.GetString("CameraBasicTableBaseConfig_Ip", resourceCulture);
            }
        }
        internal static string CameraBasicTableBaseConfig_Model {
            get {
                return ResourceManager.GetString("CameraBasicTableBaseConfig_Model", resourceCulture);
            }
        }
        internal static string CameraBasicTableBaseConfig_Password {
            get {
                return ResourceManager.GetString("CameraBasicTableBaseConfig_Password", resourceCulture);
            }
        }
        internal static string CameraBasicTableBaseConfig_Port {
            get {
                return ResourceManager.GetString("CameraBasicTableBaseConfig_Port", resourceCulture);
            }
        }
        internal static string CameraBasicTableBaseConfig_Username {
            get {
                return ResourceManager.GetString("CameraBasicTableBaseConfig_Username", resourceCulture);
            }
        }
        internal static string CameraTextTableConfig_Label {
            get {
                return ResourceManager.GetString("CameraTextTableConfig_Label", resourceCulture);
            }
        }
        internal static string CameraUrlModeTableConfig_CmdMode {
            get {
                return ResourceManager.GetString("CameraUrlModeTableConfig_CmdMode", resourceCulture);
            }
        }
        internal static string CameraUrlModeTableConfig_UrlString {
            get {
                return ResourceManager.GetString("CameraUrlModeTableConfig_UrlString", resourceCulture);
            }
        }
        internal static string CameraUrlTableConfig_UrlString {
            get {
                return ResourceManager.GetString("CameraUrlTableConfig_UrlString", resourceCulture);
            }
        }
        internal static string CliTerminalSettingsV02Config_EnablePassword {
            get {
                return ResourceManager.GetString("CliTerminalSettingsV02Config_EnablePassword", resourceCulture);
            }
        }
        internal static string CliTerminalSettingsV02Config_PasswordChangeButtonDummyVal {
            get {
                return ResourceManager.GetString("CliTerminalSettingsV02Config_PasswordChangeButtonDummyVal", resourceCulture);
            }
        }
        internal static string CliTerminalTableBaseConfig_Timeout {
            get {
                return ResourceManager.GetString("CliTerminalTableBaseConfig_Timeout", resourceCulture);
            }
        }
        internal static string CliTerminalTableV02Config_Banner {
            get {
                return ResourceManager.GetString("CliTerminalTableV02Config_Banner", resourceCulture);
            }
        }
        internal static string CliTerminalTableV02Config_Name {
            get {
                return ResourceManager.GetString("CliTerminalTableV02Config_Name", resourceCulture);
            }
        }
        internal static string CliTerminalTableV02Config_TerminalEnabled {
            get {
                return ResourceManager.GetString("CliTerminalTableV02Config_TerminalEnabled", resourceCulture);
            }
        }
        internal static string Cm4Config_CmHost {
            get {
                return ResourceManager.GetString("Cm4Config_CmHost", resourceCulture);
            }
        }
        internal static string Cm4Config_CmName {
            get {
                return ResourceManager.GetString("Cm4Config_CmName", resourceCulture);
            }
        }
        internal static string Cm4Config_CmNumber {
            get {
                return ResourceManager.GetString("Cm4Config_CmNumber", resourceCulture);
            }
        }
        internal static string Cm4Config_LoopIp {
            get {
                return ResourceManager.GetString("Cm4Config_LoopIp", resourceCulture);
            }
        }
        internal static string Cm4Config_LoopName {
            get {
                return ResourceManager.GetString("Cm4Config_LoopName", resourceCulture);
            }
        }
        internal static string Cm4Config_LoopNumber {
            get {
                return ResourceManager.GetString("Cm4Config_LoopNumber", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone1Direct {
            get {
                return ResourceManager.GetString("Cm4Config_Phone1Direct", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone1Ip {
            get {
                return ResourceManager.GetString("Cm4Config_Phone1Ip", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone1Name {
            get {
                return ResourceManager.GetString("Cm4Config_Phone1Name", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone1Number {
            get {
                return ResourceManager.GetString("Cm4Config_Phone1Number", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone2Direct {
            get {
                return ResourceManager.GetString("Cm4Config_Phone2Direct", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone2Ip {
            get {
                return ResourceManager.GetString("Cm4Config_Phone2Ip", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone2Name {
            get {
                return ResourceManager.GetString("Cm4Config_Phone2Name", resourceCulture);
            }
        }
        internal static string Cm4Config_Phone2Number {
            get {
                return ResourceManager.GetString("Cm4Config_Phone2Number", resourceCulture);
            }
        }
        internal static string Cm4Config_RdHost {
            get {
                return ResourceManager.GetString("Cm4Config_RdHost", resourceCulture);
            }
        }
        internal static string Cm4Config_RdName {
            get {
                return ResourceManager.GetString("Cm4Config_RdName", resourceCulture);
            }
        }
        internal static string Cm4Config_RdNumber {
            get {
                return ResourceManager.GetString("Cm4Config_RdNumber", resourceCulture);
            }
        }
        internal static string Cm4Config_SipPassword {
            get {
                return ResourceManager.GetString("Cm4Config_SipPassword", resourceCulture);
            }
        }
        internal static string Cm4Config_SipUser {
            get {
                return ResourceManager.GetString("Cm4Config_SipUser", resourceCulture);
            }
        }
        internal static string DataLoggerKeyTableConfig_EnableHTTP {
            get {
                return ResourceManager.GetString("DataLoggerKeyTableConfig_EnableHTTP", resourceCulture);
            }
        }
        internal static string DataLoggerKeyTableConfig_EnableSD {
            get {
                return ResourceManager.GetString("DataLoggerKeyTableConfig_EnableSD", resourceCulture);
            }
        }
        internal static string DataLoggerKeyTableConfig_Label {
            get {
                return ResourceManager.GetString("DataLoggerKeyTableConfig_Label", resourceCulture);
            }
        }
        internal static string DataLoggerKeyTableConfig_ServerIndex {
            get {
                return ResourceManager.GetString("DataLoggerKeyTableConfig_ServerIndex", resourceCulture);
            }
        }
        internal static string DataLoggerKeyTableConfig_UrlIndex {
            get {
                return ResourceManager.GetString("DataLoggerKeyTableConfig_UrlIndex", resourceCulture);
            }
        }
        internal static string DataLoggerServerTableConfig_Hostname {
            get {
                return ResourceManager.GetString("DataLoggerServerTableConfig_Hostname", resourceCulture);
            }
        }
        internal static string DataLoggerServerTableConfig_Password {
            get {
                return ResourceManager.GetString("DataLoggerServerTableConfig_Password", resourceCulture);
            }
        }
        internal static string DataLoggerServerTableConfig_Port {
            get {
                return ResourceManager.GetString("DataLoggerServerTableConfig_Port", resourceCulture);
            }
        }
        internal static string DataLoggerServerTableConfig_Username {
            get {
                return ResourceManager.GetString("DataLoggerServerTableConfig_Username", resourceCulture);
            }
        }
        internal static string DataLoggerUrlModeTableConfig_CmdMode {
            get {
                return ResourceManager.GetString("DataLoggerUrlModeTableConfig_CmdMode", resourceCulture);
            }
        }
        internal static string DataLoggerUrlModeTableConfig_UrlString {
            get {
                return ResourceManager.GetString("DataLoggerUrlModeTableConfig_UrlString", resourceCulture);
            }
        }
        internal static string DiagnosticHiddenConfig_MacbWatchdogEnabled {
            get {
                return ResourceManager.GetString("DiagnosticHiddenConfig_MacbWatchdogEnabled", resourceCulture);
            }
        }
        internal static string DiginTrapTableConfig_Enabled {
            get {
                return ResourceManager.GetString("DiginTrapTableConfig_Enabled", resourceCulture);
            }
        }
        internal static string DnsIxnerenConfig_Dns1 {
            get {
                return ResourceManager.GetString("DnsIxnerenConfig_Dns1", resourceCulture);
            }
        }
        internal static string Dot1xSystemConfig_AuthenticationMethod {
            get {
                return ResourceManager.GetString("Dot1xSystemConfig_AuthenticationMethod", resourceCulture);
            }
        }
        internal static string Dot1xSystemConfig_Enabled {
            get {
                return ResourceManager.GetString("Dot1xSystemConfig_Enabled", resourceCulture);
            }
        }
        internal static string DstIpTrapConfig_DstIp {
            get {
                return ResourceManager.GetString("DstIpTrapConfig_DstIp", resourceCulture);
            }
        }
        internal static string DstIpTrapConfig_DstPort {
            get {
                return ResourceManager.GetString("DstIpTrapConfig_DstPort", resourceCulture);
            }
        }
        internal static string DstIpTrapConfig_Enabled {
            get {
                return ResourceManager.GetString("DstIpTrapConfig_Enabled", resourceCulture);
            }
        }
        internal static string DstIpTrapConfig_Username {
            get {
                return ResourceManager.GetString("DstIpTrapConfig_Username", resourceCulture);
            }
        }
        internal static string DynamicMac6097Status_Age {
            get {
                return ResourceManager.GetString("DynamicMac6097Status_Age", resourceCulture);
            }
        }
        internal static string DynamicMac6097Status_Mac {
            get {
                return ResourceManager.GetString("DynamicMac6097Status_Mac", resourceCulture);
            }
        }
        internal static string DynamicMac6097Status_Ports {
            get {
                return ResourceManager.GetString("DynamicMac6097Status_Ports", resourceCulture);
            }
        }
        internal static string DynamicMacBbStatus_Age {
            get {
                return ResourceManager.GetString("DynamicMacBbStatus_Age", resourceCulture);
            }
        }
        internal static string DynamicMacBbStatus_Mac {
            get {
                return ResourceManager.GetString("DynamicMacBbStatus_Mac", resourceCulture);
            }
        }
        internal static string DynamicMacBbStatus_Ports {
            get {
                return ResourceManager.GetString("DynamicMacBbStatus_Ports", resourceCulture);
            }
        }
        internal static string DynamicMacBbStatus_Slot {
            get {
                return ResourceManager.GetString("DynamicMacBbStatus_Slot", resourceCulture);
            }
        }
        internal static string DynamicMacListStatus_Items {
            get {
                return ResourceManager.GetString("DynamicMacListStatus_Items", resourceCulture);
            }
        }
        internal static string EipiBackTestConfig_Enabled {
            get {
                return ResourceManager.GetString("EipiBackTestConfig_Enabled", resourceCulture);
            }
        }
        internal static string EipiBackTestConfig_MultiPartD {
            get {
                return ResourceManager.GetString("EipiBackTestConfig_MultiPartD", resourceCulture);
            }
        }
        internal static string EipiBackTestConfig_OffsetMinute {
            get {
                return ResourceManager.GetString("EipiBackTestConfig_OffsetMinute", resourceCulture);
            }
        }
        internal static string EipiBackTestConfig_StartHour {
            get {
                return ResourceManager.GetString("EipiBackTestConfig_StartHour", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_CallConnectionMax {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_CallConnectionMax", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_CallManagerResponse {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_CallManagerResponse", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_IncommingCallResponse {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_IncommingCallResponse", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_MaxCmTimeout {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_MaxCmTimeout", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_Redial {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_Redial", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_RingingMax {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_RingingMax", resourceCulture);
            }
        }
        internal static string EipiCommTimeConfig_VoiceTimeout {
            get {
                return ResourceManager.GetString("EipiCommTimeConfig_VoiceTimeout", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_AreaNumber {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_AreaNumber", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_ComponentNumber {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_ComponentNumber", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Enabled {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Enabled", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Partner1 {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Partner1", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Partner2 {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Partner2", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Partner3 {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Partner3", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Partner4 {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Partner4", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Partner5 {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Partner5", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_Partner6 {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_Partner6", resourceCulture);
            }
        }
        internal static string EipiIecBasicConfig_TimeResend {
            get {
                return ResourceManager.GetString("EipiIecBasicConfig_TimeResend", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_Address {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_Address", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_Enabled {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_Enabled", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_InputNegation {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_InputNegation", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_OutputNegation {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_OutputNegation", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_TimeRead {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_TimeRead", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_TimeSave {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_TimeSave", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_TotalInputs {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_TotalInputs", resourceCulture);
            }
        }
        internal static string EipiIoExpanderConfig_TotalOutputs {
            get {
                return ResourceManager.GetString("EipiIoExpanderConfig_TotalOutputs", resourceCulture);
            }
        }
        internal static string EipiLampConfig_StartTestTime {
            get {
                return ResourceManager.GetString("EipiLampConfig_StartTestTime", resourceCulture);
            }
        }
        internal static string EipiLampConfig_TestLength {
            get {
                return ResourceManager.GetString("EipiLampConfig_TestLength", resourceCulture);
            }
        }
        internal static string EipiOpModeConfig_CallAutoResponse {
            get {
                return ResourceManager.GetString("EipiOpModeConfig_CallAutoResponse", resourceCulture);
            }
        }
        internal static string EipiOpModeConfig_CallTerminated {
            get {
                return ResourceManager.GetString("EipiOpModeConfig_CallTerminated", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_ActiveManager {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_ActiveManager", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_Enabled {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_Enabled", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_Gain {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_Gain", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_OutputChannel {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_OutputChannel", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_PhoneName {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_PhoneName", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_RtpPort {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_RtpPort", resourceCulture);
            }
        }
        internal static string EipiPhoneConfig_Volume {
            get {
                return ResourceManager.GetString("EipiPhoneConfig_Volume", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_Enabled {
            get {
                return ResourceManager.GetString("EipiRadioConfig_Enabled", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_IpMulticast {
            get {
                return ResourceManager.GetString("EipiRadioConfig_IpMulticast", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_OutputChannel {
            get {
                return ResourceManager.GetString("EipiRadioConfig_OutputChannel", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_RtpPort1 {
            get {
                return ResourceManager.GetString("EipiRadioConfig_RtpPort1", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_RtpPort2 {
            get {
                return ResourceManager.GetString("EipiRadioConfig_RtpPort2", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_RtpPort3 {
            get {
                return ResourceManager.GetString("EipiRadioConfig_RtpPort3", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_RtpPort4 {
            get {
                return ResourceManager.GetString("EipiRadioConfig_RtpPort4", resourceCulture);
            }
        }
        internal static string EipiRadioConfig_Volume {
            get {
                return ResourceManager.GetString("EipiRadioConfig_Volume", resourceCulture);
            }
        }
        internal static string EipiVoicePromptConfig_ConnFailEnabled {
            get {
                return ResourceManager.GetString("EipiVoicePromptConfig_ConnFailEnabled", resourceCulture);
            }
        }
        internal static string EipiVoicePromptConfig_ConnSetupEnabled {
            get {
                return ResourceManager.GetString("EipiVoicePromptConfig_ConnSetupEnabled", resourceCulture);
            }
        }
        internal static string EipiVoicePromptConfig_Enabled {
            get {
                return ResourceManager.GetString("EipiVoicePromptConfig_Enabled", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_EnableVoltageTx {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_EnableVoltageTx", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_Pid {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_Pid", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_RingIoCompatibility {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_RingIoCompatibility", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_RxAddr {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_RxAddr", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_RxBusAddr {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_RxBusAddr", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_RxIoAddr {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_RxIoAddr", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_SegmentId {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_SegmentId", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TcpClientIp {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TcpClientIp", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TcpClientPort {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TcpClientPort", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TcpPortBus {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TcpPortBus", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr1 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr1", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr2 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr2", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr3 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr3", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr4 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr4", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr5 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr5", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr6 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr6", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr7 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr7", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr8 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr8", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxAddr9 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxAddr9", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxBusAddr1 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxBusAddr1", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxBusAddr2 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxBusAddr2", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxBusAddr3 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxBusAddr3", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxBusAddr4 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxBusAddr4", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxBusAddr5 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxBusAddr5", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxIoAddr1 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxIoAddr1", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxIoAddr2 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxIoAddr2", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxIoAddr3 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxIoAddr3", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxIoAddr4 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxIoAddr4", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_TxIoAddr5 {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_TxIoAddr5", resourceCulture);
            }
        }
        internal static string EthernetBaseConfig_Vid {
            get {
                return ResourceManager.GetString("EthernetBaseConfig_Vid", resourceCulture);
            }
        }
        internal static string EthernetBusBaseConfig_RxBusAddr {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig_RxBusAddr", resourceCulture);
            }
        }
        internal static string EthernetBusBaseConfig_TxBusAddr1 {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig_TxBusAddr1", resourceCulture);
            }
        }
        internal static string EthernetBusBaseConfig_TxBusAddr2 {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig_TxBusAddr2", resourceCulture);
            }
        }
        internal static string EthernetBusBaseConfig_TxBusAddr3 {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig_TxBusAddr3", resourceCulture);
            }
        }
        internal static string EthernetBusBaseConfig_TxBusAddr4 {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig_TxBusAddr4", resourceCulture);
            }
        }
        internal static string EthernetBusBaseConfig_TxBusAddr5 {
            get {
                return ResourceManager.GetString("EthernetBusBaseConfig_TxBusAddr5", resourceCulture);
            }
        }
        internal static string EthernetIoBaseConfig_RxIoAddr {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig_RxIoAddr", resourceCulture);
            }
        }
        internal static string EthernetIoBaseConfig_TxIoAddr1 {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig_TxIoAddr1", resourceCulture);
            }
        }
        internal static string EthernetIoBaseConfig_TxIoAddr2 {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig_TxIoAddr2", resourceCulture);
            }
        }
        internal static string EthernetIoBaseConfig_TxIoAddr3 {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig_TxIoAddr3", resourceCulture);
            }
        }
        internal static string EthernetIoBaseConfig_TxIoAddr4 {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig_TxIoAddr4", resourceCulture);
            }
        }
        internal static string EthernetIoBaseConfig_TxIoAddr5 {
            get {
                return ResourceManager.GetString("EthernetIoBaseConfig_TxIoAddr5", resourceCulture);
            }
        }
        internal static string EthernetPinEvaConfig_TxAddr {
            get {
                return ResourceManager.GetString("EthernetPinEvaConfig_TxAddr", resourceCulture);
            }
        }
        internal static string EzsinAllTrapTableConfig_Enabled {
            get {
                return ResourceManager.GetString("EzsinAllTrapTableConfig_Enabled", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_Alarm {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_Alarm", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_Enabled {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_Enabled", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_Failure {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_Failure", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_HighResistance {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_HighResistance", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_LowResistance {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_LowResistance", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_Masking {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_Masking", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_NormalState {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_NormalState", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_SabotageGround {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_SabotageGround", resourceCulture);
            }
        }
        internal static string EzsinTrapTableConfig_SabotageShort {
            get {
                return ResourceManager.GetString("EzsinTrapTableConfig_SabotageShort", resourceCulture);
            }
        }
        internal static string GsmApnConfig_Apn {
            get {
                return ResourceManager.GetString("GsmApnConfig_Apn", resourceCulture);
            }
        }
        internal static string GsmApnConfig_ApnIndex {
            get {
                return ResourceManager.GetString("GsmApnConfig_ApnIndex", resourceCulture);
            }
        }
        internal static string GsmApnConfig_DataCompression {
            get {
                return ResourceManager.GetString("GsmApnConfig_DataCompression", resourceCulture);
            }
        }
        internal static string GsmApnConfig_HeaderCompression {
            get {
                return ResourceManager.GetString("GsmApnConfig_HeaderCompression", resourceCulture);
            }
        }
        internal static string GsmApnConfig_Password {
            get {
                return ResourceManager.GetString("GsmApnConfig_Password", resourceCulture);
            }
        }
        internal static string GsmApnConfig_Proxy {
            get {
                return ResourceManager.GetString("GsmApnConfig_Proxy", resourceCulture);
            }
        }
        internal static string GsmApnConfig_Status {
            get {
                return ResourceManager.GetString("GsmApnConfig_Status", resourceCulture);
            }
        }
        internal static string GsmApnConfig_Username {
            get {
                return ResourceManager.GetString("GsmApnConfig_Username", resourceCulture);
            }
        }
        internal static string GsmBusConfig_BusBridge {
            get {
                return ResourceManager.GetString("GsmBusConfig_BusBridge", resourceCulture);
            }
        }
        internal static string GsmBusConfig_BusBridgeSocket {
            get {
                return ResourceManager.GetString("GsmBusConfig_BusBridgeSocket", resourceCulture);
            }
        }
        internal static string GsmSimConfig_Pin {
            get {
                return ResourceManager.GetString("GsmSimConfig_Pin", resourceCulture);
            }
        }
        internal static string GsmSimConfig_Puk {
            get {
                return ResourceManager.GetString("GsmSimConfig_Puk", resourceCulture);
            }
        }
    }
}
