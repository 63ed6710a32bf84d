#pragma warning disable 1591

namespace IXNEREN.Translates.Resources {
    internal partial class ConfigPropertyStrings {
        
        internal static string GsmSimStatus_PinStatus {
            get {
                return ResourceManager.GetString("GsmSimStatus_PinStatus", resourceCulture);
            }
        }
        
        internal static string GsmSimStatus_Signal {
            get {
                return ResourceManager.GetString("GsmSimStatus_Signal", resourceCulture);
            }
        }
        
        internal static string GsmSmsContactsConfig_ContactName {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig_ContactName", resourceCulture);
            }
        }
        
        internal static string GsmSmsContactsConfig_Index {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig_Index", resourceCulture);
            }
        }
        
        internal static string GsmSmsContactsConfig_Rx {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig_Rx", resourceCulture);
            }
        }
        
        internal static string GsmSmsContactsConfig_TeleNumber {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig_TeleNumber", resourceCulture);
            }
        }
        
        internal static string GsmSmsContactsConfig_TestSMS {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig_TestSMS", resourceCulture);
            }
        }
        
        internal static string GsmSmsContactsConfig_Tx {
            get {
                return ResourceManager.GetString("GsmSmsContactsConfig_Tx", resourceCulture);
            }
        }
        
        internal static string GsmSmsLimit_TxLimit {
            get {
                return ResourceManager.GetString("GsmSmsLimit_TxLimit", resourceCulture);
            }
        }
        
        internal static string GsmSmsTemplateConfig_Text {
            get {
                return ResourceManager.GetString("GsmSmsTemplateConfig_Text", resourceCulture);
            }
        }
        
        internal static string GsmSmsTemplateInConfig_Text {
            get {
                return ResourceManager.GetString("GsmSmsTemplateInConfig_Text", resourceCulture);
            }
        }
        
        internal static string GsmSmsTemplateOutConfig_Text {
            get {
                return ResourceManager.GetString("GsmSmsTemplateOutConfig_Text", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_ApnIndex {
            get {
                return ResourceManager.GetString("GsmTcpConfig_ApnIndex", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_AutoConnect {
            get {
                return ResourceManager.GetString("GsmTcpConfig_AutoConnect", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_AutoConnectInterval {
            get {
                return ResourceManager.GetString("GsmTcpConfig_AutoConnectInterval", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_Ip {
            get {
                return ResourceManager.GetString("GsmTcpConfig_Ip", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_Port {
            get {
                return ResourceManager.GetString("GsmTcpConfig_Port", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_Socket {
            get {
                return ResourceManager.GetString("GsmTcpConfig_Socket", resourceCulture);
            }
        }
        
        internal static string GsmTcpConfig_Status {
            get {
                return ResourceManager.GetString("GsmTcpConfig_Status", resourceCulture);
            }
        }
        
        internal static string HighPoeStatus_Firmware {
            get {
                return ResourceManager.GetString("HighPoeStatus_Firmware", resourceCulture);
            }
        }
        
        internal static string HwAssemblyEntry_BoardName {
            get {
                return ResourceManager.GetString("HwAssemblyEntry_BoardName", resourceCulture);
            }
        }
        
        internal static string HwAssemblyEntry_IfModuleIndex {
            get {
                return ResourceManager.GetString("HwAssemblyEntry_IfModuleIndex", resourceCulture);
            }
        }
        
        internal static string HwAssemblyEntry_IoModuleAddr {
            get {
                return ResourceManager.GetString("HwAssemblyEntry_IoModuleAddr", resourceCulture);
            }
        }
        
        internal static string HwAssemblyStatus_HwAssemblyTable {
            get {
                return ResourceManager.GetString("HwAssemblyStatus_HwAssemblyTable", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_CPUid {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_CPUid", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_CpuRevision {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_CpuRevision", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_CpuType {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_CpuType", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_Description {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_Description", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_FirmwareBuildVersion {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_FirmwareBuildVersion", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_FirmwareMainVersion {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_FirmwareMainVersion", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_FirmwareMajorVersion {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_FirmwareMajorVersion", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_FlashType {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_FlashType", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_Hostname {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_Hostname", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_MacAddr {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_MacAddr", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_MacAddress {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_MacAddress", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_PoEVersion {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_PoEVersion", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_PoEVersionString {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_PoEVersionString", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_Product {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_Product", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_Revision {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_Revision", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_Serial {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_Serial", resourceCulture);
            }
        }
        
        internal static string IBasicBaseConfig_Version {
            get {
                return ResourceManager.GetString("IBasicBaseConfig_Version", resourceCulture);
            }
        }
        
        internal static string IgmpV24Config_Enabled {
            get {
                return ResourceManager.GetString("IgmpV24Config_Enabled", resourceCulture);
            }
        }
        
        internal static string IIpBaseConfig_Gw {
            get {
                return ResourceManager.GetString("IIpBaseConfig_Gw", resourceCulture);
            }
        }
        
        internal static string IIpBaseConfig_IcmpReply {
            get {
                return ResourceManager.GetString("IIpBaseConfig_IcmpReply", resourceCulture);
            }
        }
        
        internal static string IIpBaseConfig_Ip {
            get {
                return ResourceManager.GetString("IIpBaseConfig_Ip", resourceCulture);
            }
        }
        
        internal static string IIpBaseConfig_IpManagement {
            get {
                return ResourceManager.GetString("IIpBaseConfig_IpManagement", resourceCulture);
            }
        }
        
        internal static string IIpBaseConfig_Mac {
            get {
                return ResourceManager.GetString("IIpBaseConfig_Mac", resourceCulture);
            }
        }
        
        internal static string IIpBaseConfig_Mask {
            get {
                return ResourceManager.GetString("IIpBaseConfig_Mask", resourceCulture);
            }
        }
        
        internal static string InputDigBaseConfig_Label {
            get {
                return ResourceManager.GetString("InputDigBaseConfig_Label", resourceCulture);
            }
        }
        
        internal static string InputDigBaseConfig_Negation {
            get {
                return ResourceManager.GetString("InputDigBaseConfig_Negation", resourceCulture);
            }
        }
        
        internal static string InputDigBaseConfig_PulseDurationMin {
            get {
                return ResourceManager.GetString("InputDigBaseConfig_PulseDurationMin", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_Alarm {
            get {
                return ResourceManager.GetString("InputEzsConfig_Alarm", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_Enabled {
            get {
                return ResourceManager.GetString("InputEzsConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_Failure {
            get {
                return ResourceManager.GetString("InputEzsConfig_Failure", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_HighResistance {
            get {
                return ResourceManager.GetString("InputEzsConfig_HighResistance", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_Label {
            get {
                return ResourceManager.GetString("InputEzsConfig_Label", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_LowResistance {
            get {
                return ResourceManager.GetString("InputEzsConfig_LowResistance", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_Masking {
            get {
                return ResourceManager.GetString("InputEzsConfig_Masking", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_Mode {
            get {
                return ResourceManager.GetString("InputEzsConfig_Mode", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_NormalState {
            get {
                return ResourceManager.GetString("InputEzsConfig_NormalState", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_SabotageGround {
            get {
                return ResourceManager.GetString("InputEzsConfig_SabotageGround", resourceCulture);
            }
        }
        
        internal static string InputEzsConfig_SabotageShort {
            get {
                return ResourceManager.GetString("InputEzsConfig_SabotageShort", resourceCulture);
            }
        }
        
        internal static string InputPinEvaConfig_Index {
            get {
                return ResourceManager.GetString("InputPinEvaConfig_Index", resourceCulture);
            }
        }
        
        internal static string InputPinEvaConfig_Negation {
            get {
                return ResourceManager.GetString("InputPinEvaConfig_Negation", resourceCulture);
            }
        }
        
        internal static string InputPinEvaConfig_PinDevice {
            get {
                return ResourceManager.GetString("InputPinEvaConfig_PinDevice", resourceCulture);
            }
        }
        
        internal static string InputPinEvaConfig_PinName {
            get {
                return ResourceManager.GetString("InputPinEvaConfig_PinName", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_Description {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_Description", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_Index {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_Index", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_Key {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_Key", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_Negation {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_Negation", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_PinDevice {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_PinDevice", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_PinName {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_PinName", resourceCulture);
            }
        }
        
        internal static string InputPinRingIoConfig_PulseDurationMin {
            get {
                return ResourceManager.GetString("InputPinRingIoConfig_PulseDurationMin", resourceCulture);
            }
        }
        
        internal static string InputsEntry_IfModuleIndex {
            get {
                return ResourceManager.GetString("InputsEntry_IfModuleIndex", resourceCulture);
            }
        }
        
        internal static string InputsEntry_InputNameIndex {
            get {
                return ResourceManager.GetString("InputsEntry_InputNameIndex", resourceCulture);
            }
        }
        
        internal static string InputsEntry_InputValue {
            get {
                return ResourceManager.GetString("InputsEntry_InputValue", resourceCulture);
            }
        }
        
        internal static string InputsEntry_IoModuleAddr {
            get {
                return ResourceManager.GetString("InputsEntry_IoModuleAddr", resourceCulture);
            }
        }
        
        internal static string IpConfigItem_DhcpClient {
            get {
                return ResourceManager.GetString("IpConfigItem_DhcpClient", resourceCulture);
            }
        }
        
        internal static string IpConfigItem_Ip {
            get {
                return ResourceManager.GetString("IpConfigItem_Ip", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV50_Gw {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV50_Gw", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV50_IcmpReply {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV50_IcmpReply", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV50_Ip {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV50_Ip", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV50_IpManagement {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV50_IpManagement", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV50_Mac {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV50_Mac", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV50_Mask {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV50_Mask", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV55_Pid {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV55_Pid", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV55_Vid {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV55_Vid", resourceCulture);
            }
        }
        
        internal static string IpIxnerenConfigV55_VlanEnable {
            get {
                return ResourceManager.GetString("IpIxnerenConfigV55_VlanEnable", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_Gw {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_Gw", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_IcmpReply {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_IcmpReply", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_Ip {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_Ip", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_IpManagement {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_IpManagement", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_Mask {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_Mask", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_UseDhcp {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_UseDhcp", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_VlanEnabled {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_VlanEnabled", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_VlanId {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_VlanId", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEipiConfig_VlanPriority {
            get {
                return ResourceManager.GetString("IpIxnerenEipiConfig_VlanPriority", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEvaConfig_Gw {
            get {
                return ResourceManager.GetString("IpIxnerenEvaConfig_Gw", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEvaConfig_IcmpReply {
            get {
                return ResourceManager.GetString("IpIxnerenEvaConfig_IcmpReply", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEvaConfig_Ip {
            get {
                return ResourceManager.GetString("IpIxnerenEvaConfig_Ip", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEvaConfig_IpManagement {
            get {
                return ResourceManager.GetString("IpIxnerenEvaConfig_IpManagement", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEvaConfig_Mask {
            get {
                return ResourceManager.GetString("IpIxnerenEvaConfig_Mask", resourceCulture);
            }
        }
        
        internal static string IpIxnerenEvaConfig_UseDhcp {
            get {
                return ResourceManager.GetString("IpIxnerenEvaConfig_UseDhcp", resourceCulture);
            }
        }
        
        internal static string IPortRateOutBaseConfigV01_Limit {
            get {
                return ResourceManager.GetString("IPortRateOutBaseConfigV01_Limit", resourceCulture);
            }
        }
        
        internal static string IPortRateOutBaseConfigV01_RateLimit {
            get {
                return ResourceManager.GetString("IPortRateOutBaseConfigV01_RateLimit", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchConfig_Index {
            get {
                return ResourceManager.GetString("IpWatchSwitchConfig_Index", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchConfig_Ip {
            get {
                return ResourceManager.GetString("IpWatchSwitchConfig_Ip", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchConfig_Retry {
            get {
                return ResourceManager.GetString("IpWatchSwitchConfig_Retry", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchPoeConfig_Index {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeConfig_Index", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchPoeConfig_Ip {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeConfig_Ip", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchPoeConfig_RestartPoe {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeConfig_RestartPoe", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchPoeConfigV055_Ip {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeConfigV055_Ip", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchPoeConfigV055_RestartPoeEnable {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeConfigV055_RestartPoeEnable", resourceCulture);
            }
        }
        
        internal static string IpWatchSwitchPoeConfigV055_RestartPoeTimeout {
            get {
                return ResourceManager.GetString("IpWatchSwitchPoeConfigV055_RestartPoeTimeout", resourceCulture);
            }
        }
        
        internal static string IpWatchTrapTableConfig_StatusChanged {
            get {
                return ResourceManager.GetString("IpWatchTrapTableConfig_StatusChanged", resourceCulture);
            }
        }
        
        internal static string LacpLagConfig_AdminKey {
            get {
                return ResourceManager.GetString("LacpLagConfig_AdminKey", resourceCulture);
            }
        }
        
        internal static string LacpLagConfig_Enable {
            get {
                return ResourceManager.GetString("LacpLagConfig_Enable", resourceCulture);
            }
        }
        
        internal static string LacpLagConfig_MaxLinks {
            get {
                return ResourceManager.GetString("LacpLagConfig_MaxLinks", resourceCulture);
            }
        }
        
        internal static string LacpLagConfig_Mode {
            get {
                return ResourceManager.GetString("LacpLagConfig_Mode", resourceCulture);
            }
        }
        
        internal static string LacpLagConfig_SystemId {
            get {
                return ResourceManager.GetString("LacpLagConfig_SystemId", resourceCulture);
            }
        }
        
        internal static string LacpLagConfig_SystemPriority {
            get {
                return ResourceManager.GetString("LacpLagConfig_SystemPriority", resourceCulture);
            }
        }
        
        internal static string LacpLagStatus_ActorSystemId {
            get {
                return ResourceManager.GetString("LacpLagStatus_ActorSystemId", resourceCulture);
            }
        }
        
        internal static string LacpLagStatus_ActorSystemPriority {
            get {
                return ResourceManager.GetString("LacpLagStatus_ActorSystemPriority", resourceCulture);
            }
        }
        
        internal static string LacpLagStatus_PartnerOperKey {
            get {
                return ResourceManager.GetString("LacpLagStatus_PartnerOperKey", resourceCulture);
            }
        }
        
        internal static string LacpLagStatus_PartnerSystemId {
            get {
                return ResourceManager.GetString("LacpLagStatus_PartnerSystemId", resourceCulture);
            }
        }
        
        internal static string LacpLagStatus_PartnerSystemPriority {
            get {
                return ResourceManager.GetString("LacpLagStatus_PartnerSystemPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_ActorActivity {
            get {
                return ResourceManager.GetString("LacpPortConfig_ActorActivity", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_ActorAdminKey {
            get {
                return ResourceManager.GetString("LacpPortConfig_ActorAdminKey", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_ActorAggregation {
            get {
                return ResourceManager.GetString("LacpPortConfig_ActorAggregation", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_ActorPortPriority {
            get {
                return ResourceManager.GetString("LacpPortConfig_ActorPortPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_ActorShortTimeout {
            get {
                return ResourceManager.GetString("LacpPortConfig_ActorShortTimeout", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_Lag {
            get {
                return ResourceManager.GetString("LacpPortConfig_Lag", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_PartnerAdminKey {
            get {
                return ResourceManager.GetString("LacpPortConfig_PartnerAdminKey", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_PartnerAdminPort {
            get {
                return ResourceManager.GetString("LacpPortConfig_PartnerAdminPort", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_PartnerAdminPortPriority {
            get {
                return ResourceManager.GetString("LacpPortConfig_PartnerAdminPortPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_PartnerAdminSystemId {
            get {
                return ResourceManager.GetString("LacpPortConfig_PartnerAdminSystemId", resourceCulture);
            }
        }
        
        internal static string LacpPortConfig_PartnerAdminSystemPriority {
            get {
                return ResourceManager.GetString("LacpPortConfig_PartnerAdminSystemPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorOperKey {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorOperKey", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPort {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPort", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Activity {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Activity", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Aggregation {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Aggregation", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Collecting {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Collecting", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Defaulted {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Defaulted", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Distributing {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Distributing", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Expired {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Expired", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Synchronization {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Synchronization", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortOperState_Timeout {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortOperState_Timeout", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortPriority {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_ActorPortStatus {
            get {
                return ResourceManager.GetString("LacpPortStatus_ActorPortStatus", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_Lag {
            get {
                return ResourceManager.GetString("LacpPortStatus_Lag", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerOperKey {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerOperKey", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerOperPort {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerOperPort", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerOperPortPriority {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerOperPortPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerOperSystemId {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerOperSystemId", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerOperSystemPriority {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerOperSystemPriority", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Activity {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Activity", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Aggregation {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Aggregation", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Collecting {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Collecting", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Defaulted {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Defaulted", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Distributing {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Distributing", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Expired {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Expired", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Synchronization {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Synchronization", resourceCulture);
            }
        }
        
        internal static string LacpPortStatus_PartnerPortOperState_Timeout {
            get {
                return ResourceManager.GetString("LacpPortStatus_PartnerPortOperState_Timeout", resourceCulture);
            }
        }
        
        internal static string LicenceV03Config_ExpireRuntime {
            get {
                return ResourceManager.GetString("LicenceV03Config_ExpireRuntime", resourceCulture);
            }
        }
        
        internal static string LicenceV03Config_ExpireStartup {
            get {
                return ResourceManager.GetString("LicenceV03Config_ExpireStartup", resourceCulture);
            }
        }
        
        internal static string LicenceV03Config_LicenceKey {
            get {
                return ResourceManager.GetString("LicenceV03Config_LicenceKey", resourceCulture);
            }
        }
        
        internal static string LicenceV03Config_Status {
            get {
                return ResourceManager.GetString("LicenceV03Config_Status", resourceCulture);
            }
        }
        
        internal static string LicenceV03Config_WriteKey {
            get {
                return ResourceManager.GetString("LicenceV03Config_WriteKey", resourceCulture);
            }
        }
        
        internal static string LicenceV03Status_ExpireRuntime {
            get {
                return ResourceManager.GetString("LicenceV03Status_ExpireRuntime", resourceCulture);
            }
        }
        
        internal static string LicenceV03Status_ExpireStartup {
            get {
                return ResourceManager.GetString("LicenceV03Status_ExpireStartup", resourceCulture);
            }
        }
        
        internal static string LicenceV03Status_Status {
            get {
                return ResourceManager.GetString("LicenceV03Status_Status", resourceCulture);
            }
        }
        
        internal static string LiveCheckTrapConfig_Enabled {
            get {
                return ResourceManager.GetString("LiveCheckTrapConfig_Enabled", resourceCulture);
            }
        }
        
        internal static string LiveCheckTrapConfig_SyslogWrite {
            get {
                return ResourceManager.GetString("LiveCheckTrapConfig_SyslogWrite", resourceCulture);
            }
        }
        
        internal static string LiveCheckTrapConfig_Timeout {
            get {
                return ResourceManager.GetString("LiveCheckTrapConfig_Timeout", resourceCulture);
            }
        }
        
        internal static string MacFilteringBaseConfig_FilterAddress {
            get {
                return ResourceManager.GetString("MacFilteringBaseConfig_FilterAddress", resourceCulture);
            }
        }
        
        internal static string MacFilteringBaseConfig_FilterMode {
            get {
                return ResourceManager.GetString("MacFilteringBaseConfig_FilterMode", resourceCulture);
            }
        }
        
        internal static string MacFilteringBaseConfig_FilterPort {
            get {
                return ResourceManager.GetString("MacFilteringBaseConfig_FilterPort", resourceCulture);
            }
        }
        
        internal static string MiosActionTableConfig_Bit {
            get {
                return ResourceManager.GetString("MiosActionTableConfig_Bit", resourceCulture);
            }
        }
        
        internal static string MiosActionTableConfig_IdDev {
            get {
                return ResourceManager.GetString("MiosActionTableConfig_IdDev", resourceCulture);
            }
        }
        
        internal static string MiosActionTableConfig_Reg {
            get {
                return ResourceManager.GetString("MiosActionTableConfig_Reg", resourceCulture);
            }
        }
        
        internal static string MiosDevicesV01Config_DeviceList {
            get {
                return ResourceManager.GetString("MiosDevicesV01Config_DeviceList", resourceCulture);
            }
        }
        
        internal static string MiosEventTableConfig_Bit {
            get {
                return ResourceManager.GetString("MiosEventTableConfig_Bit", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
