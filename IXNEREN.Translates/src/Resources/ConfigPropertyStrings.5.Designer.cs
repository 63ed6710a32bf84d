namespace IXNEREN.Translates.Resources {
    using System;
    
    
    /// <summary>
    ///   Typovaný zdroj prostředků, který se používá k vyhledávání lokalizovaných řetězců, atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována třídou StronglyTypedResourceBuilder
    // pomocí nástroje, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a poté znovu spusťte ResGen
    // s přepínačem /str nebo znovu sestavte projekt VS.
    internal partial class ConfigPropertyStrings {
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Ip.
        /// </summary>
        internal static string RadiusBaseConfig_Ip {
            get {
                return ResourceManager.GetString("RadiusBaseConfig_Ip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Port.
        /// </summary>
        internal static string RadiusBaseConfig_Port {
            get {
                return ResourceManager.GetString("RadiusBaseConfig_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Heslo.
        /// </summary>
        internal static string RadiusBaseConfig_Secret {
            get {
                return ResourceManager.GetString("RadiusBaseConfig_Secret", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Server.
        /// </summary>
        internal static string RadiusBaseConfig_Server {
            get {
                return ResourceManager.GetString("RadiusBaseConfig_Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Host.
        /// </summary>
        internal static string RadiusIxnerenGV04Config_Host {
            get {
                return ResourceManager.GetString("RadiusIxnerenGV04Config_Host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolená komunikace s serverem.
        /// </summary>
        internal static string RadiusIxnerenGV04Config_ServerEnabled {
            get {
                return ResourceManager.GetString("RadiusIxnerenGV04Config_ServerEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Klíč.
        /// </summary>
        internal static string RadiusIxnerenGV04Config_ServerKey {
            get {
                return ResourceManager.GetString("RadiusIxnerenGV04Config_ServerKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Timeout.
        /// </summary>
        internal static string RadiusIxnerenGV04Config_Timeout {
            get {
                return ResourceManager.GetString("RadiusIxnerenGV04Config_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string RAIpV01Config_Enabled {
            get {
                return ResourceManager.GetString("RAIpV01Config_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá IP adresa.
        /// </summary>
        internal static string RAIpV01Config_Ip {
            get {
                return ResourceManager.GetString("RAIpV01Config_Ip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Index.
        /// </summary>
        internal static string RemapRingIo2Config_Index {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Vstupní segmenty.
        /// </summary>
        internal static string RemapRingIo2Config_InputSegments {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_InputSegments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Režim.
        /// </summary>
        internal static string RemapRingIo2Config_Mode {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Negace.
        /// </summary>
        internal static string RemapRingIo2Config_Negation {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Output devices.
        /// </summary>
        internal static string RemapRingIo2Config_OutputDevices {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_OutputDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výstupní piny.
        /// </summary>
        internal static string RemapRingIo2Config_OutputPins {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_OutputPins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výstupní zařízení.
        /// </summary>
        internal static string RemapRingIo2Config_PinDevice {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_PinDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Pin name.
        /// </summary>
        internal static string RemapRingIo2Config_PinName {
            get {
                return ResourceManager.GetString("RemapRingIo2Config_PinName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Index.
        /// </summary>
        internal static string RemapRingIoConfig_Index {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Vstupní segmenty.
        /// </summary>
        internal static string RemapRingIoConfig_InputSegments {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_InputSegments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Klíč.
        /// </summary>
        internal static string RemapRingIoConfig_Key {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Režim.
        /// </summary>
        internal static string RemapRingIoConfig_Mode {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Negace.
        /// </summary>
        internal static string RemapRingIoConfig_Negation {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Output devices.
        /// </summary>
        internal static string RemapRingIoConfig_OutputDevices {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_OutputDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výstupní piny.
        /// </summary>
        internal static string RemapRingIoConfig_OutputPins {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_OutputPins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výstupní zařízení.
        /// </summary>
        internal static string RemapRingIoConfig_PinDevice {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_PinDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Pin name.
        /// </summary>
        internal static string RemapRingIoConfig_PinName {
            get {
                return ResourceManager.GetString("RemapRingIoConfig_PinName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Remap.
        /// </summary>
        internal static string RemapTable2Config_Remap {
            get {
                return ResourceManager.GetString("RemapTable2Config_Remap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Testovací mód remapování.
        /// </summary>
        internal static string RemapTable2Config_Test {
            get {
                return ResourceManager.GetString("RemapTable2Config_Test", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Linka.
        /// </summary>
        internal static string RemapTable2MaxiConfig_LineName {
            get {
                return ResourceManager.GetString("RemapTable2MaxiConfig_LineName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Remap.
        /// </summary>
        internal static string RemapTable2MaxiConfig_Remap {
            get {
                return ResourceManager.GetString("RemapTable2MaxiConfig_Remap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Remap.
        /// </summary>
        internal static string RemapTable2ParamConfig_Remap {
            get {
                return ResourceManager.GetString("RemapTable2ParamConfig_Remap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string RingIxnerenConfig_Enabled {
            get {
                return ResourceManager.GetString("RingIxnerenConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Master.
        /// </summary>
        internal static string RingIxnerenConfig_Master {
            get {
                return ResourceManager.GetString("RingIxnerenConfig_Master", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá ID ringu.
        /// </summary>
        internal static string RingIxnerenConfig_RingId {
            get {
                return ResourceManager.GetString("RingIxnerenConfig_RingId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Master.
        /// </summary>
        internal static string RingIxnerenConfigV54_Master {
            get {
                return ResourceManager.GetString("RingIxnerenConfigV54_Master", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá ID ringu.
        /// </summary>
        internal static string RingIxnerenConfigV54_RingId {
            get {
                return ResourceManager.GetString("RingIxnerenConfigV54_RingId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Verze.
        /// </summary>
        internal static string RingIxnerenConfigV54_Version {
            get {
                return ResourceManager.GetString("RingIxnerenConfigV54_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Stav.
        /// </summary>
        internal static string RingIxnerenIdxStatus_Status {
            get {
                return ResourceManager.GetString("RingIxnerenIdxStatus_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Stav.
        /// </summary>
        internal static string RingIxnerenStatus_Status {
            get {
                return ResourceManager.GetString("RingIxnerenStatus_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit trap:.
        /// </summary>
        internal static string RingTrapTableConfig_StatusChanged {
            get {
                return ResourceManager.GetString("RingTrapTableConfig_StatusChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aktuální úroveň zabezpečení.
        /// </summary>
        internal static string SecurityIxnerenConfig_ActualLevel {
            get {
                return ResourceManager.GetString("SecurityIxnerenConfig_ActualLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Index.
        /// </summary>
        internal static string SegmentRingIoConfig_Index {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Klíč.
        /// </summary>
        internal static string SegmentRingIoConfig_Key {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Režim.
        /// </summary>
        internal static string SegmentRingIoConfig_Mode {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Negace.
        /// </summary>
        internal static string SegmentRingIoConfig_Negation {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_Negation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Output devices.
        /// </summary>
        internal static string SegmentRingIoConfig_OutputDevices {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_OutputDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výstupní piny.
        /// </summary>
        internal static string SegmentRingIoConfig_OutputPins {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_OutputPins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Výstupní zařízení.
        /// </summary>
        internal static string SegmentRingIoConfig_PinDevice {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_PinDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Pin name.
        /// </summary>
        internal static string SegmentRingIoConfig_PinName {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_PinName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Segment.
        /// </summary>
        internal static string SegmentRingIoConfig_Segment {
            get {
                return ResourceManager.GetString("SegmentRingIoConfig_Segment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Index.
        /// </summary>
        internal static string SlotBbConfig_Index {
            get {
                return ResourceManager.GetString("SlotBbConfig_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Sériové číslo.
        /// </summary>
        internal static string SlotBbConfig_Serial {
            get {
                return ResourceManager.GetString("SlotBbConfig_Serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Příjemce.
        /// </summary>
        internal static string SmtpAddressesBaseConfig_MailTo {
            get {
                return ResourceManager.GetString("SmtpAddressesBaseConfig_MailTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SmtpBaseConfig_Enabled {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Kopie.
        /// </summary>
        internal static string SmtpBaseConfig_MailCc {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_MailCc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Odesílatel.
        /// </summary>
        internal static string SmtpBaseConfig_MailFrom {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_MailFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Předmět.
        /// </summary>
        internal static string SmtpBaseConfig_MailSubject {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_MailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Příjemce.
        /// </summary>
        internal static string SmtpBaseConfig_MailTo {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_MailTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Heslo.
        /// </summary>
        internal static string SmtpBaseConfig_Password {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Server.
        /// </summary>
        internal static string SmtpBaseConfig_SrvHostName {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_SrvHostName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Uživatel.
        /// </summary>
        internal static string SmtpBaseConfig_UserName {
            get {
                return ResourceManager.GetString("SmtpBaseConfig_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Hlavička.
        /// </summary>
        internal static string SmtpLineConfig_Header {
            get {
                return ResourceManager.GetString("SmtpLineConfig_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SmtpLoggerBaseConfig_Enabled {
            get {
                return ResourceManager.GetString("SmtpLoggerBaseConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Předmět.
        /// </summary>
        internal static string SmtpLoggerBaseConfig_MailSubject {
            get {
                return ResourceManager.GetString("SmtpLoggerBaseConfig_MailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Tělo ve formátu [html].
        /// </summary>
        internal static string SmtpTemplatesBaseConfig_Body {
            get {
                return ResourceManager.GetString("SmtpTemplatesBaseConfig_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Předmět.
        /// </summary>
        internal static string SmtpTemplatesBaseConfig_Subject {
            get {
                return ResourceManager.GetString("SmtpTemplatesBaseConfig_Subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Community (Read Only).
        /// </summary>
        internal static string SnmpIxnerenConfig_CommunityRo {
            get {
                return ResourceManager.GetString("SnmpIxnerenConfig_CommunityRo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Community (Read Write).
        /// </summary>
        internal static string SnmpIxnerenConfig_CommunityRw {
            get {
                return ResourceManager.GetString("SnmpIxnerenConfig_CommunityRw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SnmpIxnerenConfig_Enabled {
            get {
                return ResourceManager.GetString("SnmpIxnerenConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SnmpSetTrapConfig_Enabled {
            get {
                return ResourceManager.GetString("SnmpSetTrapConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Verze.
        /// </summary>
        internal static string SnmpSwitchConfig_Version {
            get {
                return ResourceManager.GetString("SnmpSwitchConfig_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Letní čas.
        /// </summary>
        internal static string SntpConfig_DaylightSaving {
            get {
                return ResourceManager.GetString("SntpConfig_DaylightSaving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SntpConfig_Enabled {
            get {
                return ResourceManager.GetString("SntpConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 1.
        /// </summary>
        internal static string SntpConfig_NtpAddress1 {
            get {
                return ResourceManager.GetString("SntpConfig_NtpAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 2.
        /// </summary>
        internal static string SntpConfig_NtpAddress2 {
            get {
                return ResourceManager.GetString("SntpConfig_NtpAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aktualizační interval.
        /// </summary>
        internal static string SntpConfig_TimeReqInterval {
            get {
                return ResourceManager.GetString("SntpConfig_TimeReqInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Časové pásmo.
        /// </summary>
        internal static string SntpConfig_TimeZoneOffset {
            get {
                return ResourceManager.GetString("SntpConfig_TimeZoneOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Letní čas.
        /// </summary>
        internal static string SntpConfigV49_DaylightSaving {
            get {
                return ResourceManager.GetString("SntpConfigV49_DaylightSaving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SntpConfigV49_Enabled {
            get {
                return ResourceManager.GetString("SntpConfigV49_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 1.
        /// </summary>
        internal static string SntpConfigV49_NtpAddress1 {
            get {
                return ResourceManager.GetString("SntpConfigV49_NtpAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 2.
        /// </summary>
        internal static string SntpConfigV49_NtpAddress2 {
            get {
                return ResourceManager.GetString("SntpConfigV49_NtpAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 3.
        /// </summary>
        internal static string SntpConfigV49_NtpAddress3 {
            get {
                return ResourceManager.GetString("SntpConfigV49_NtpAddress3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aktualizační interval.
        /// </summary>
        internal static string SntpConfigV49_TimeReqInterval {
            get {
                return ResourceManager.GetString("SntpConfigV49_TimeReqInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Časové pásmo.
        /// </summary>
        internal static string SntpConfigV49_TimeZoneOffset {
            get {
                return ResourceManager.GetString("SntpConfigV49_TimeZoneOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Letní čas.
        /// </summary>
        internal static string SntpConfigV51_DaylightSavingTime {
            get {
                return ResourceManager.GetString("SntpConfigV51_DaylightSavingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SntpConfigV51_Enabled {
            get {
                return ResourceManager.GetString("SntpConfigV51_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 1.
        /// </summary>
        internal static string SntpConfigV51_NtpAddress1 {
            get {
                return ResourceManager.GetString("SntpConfigV51_NtpAddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 2.
        /// </summary>
        internal static string SntpConfigV51_NtpAddress2 {
            get {
                return ResourceManager.GetString("SntpConfigV51_NtpAddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá NTP adresa 3.
        /// </summary>
        internal static string SntpConfigV51_NtpAddress3 {
            get {
                return ResourceManager.GetString("SntpConfigV51_NtpAddress3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Set time.
        /// </summary>
        internal static string SntpConfigV51_SetTime {
            get {
                return ResourceManager.GetString("SntpConfigV51_SetTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aktualizační interval.
        /// </summary>
        internal static string SntpConfigV51_Synchronize {
            get {
                return ResourceManager.GetString("SntpConfigV51_Synchronize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aktualizační interval.
        /// </summary>
        internal static string SntpConfigV51_TimeReqInterval {
            get {
                return ResourceManager.GetString("SntpConfigV51_TimeReqInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Časové pásmo.
        /// </summary>
        internal static string SntpConfigV51_TimeZoneOffset {
            get {
                return ResourceManager.GetString("SntpConfigV51_TimeZoneOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Automatický letní čas.
        /// </summary>
        internal static string SntpConfigV51_UseAutoDST {
            get {
                return ResourceManager.GetString("SntpConfigV51_UseAutoDST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleni.
        /// </summary>
        internal static string StaticMac6097Config_Enabled {
            get {
                return ResourceManager.GetString("StaticMac6097Config_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Index.
        /// </summary>
        internal static string StaticMac6097Config_Index {
            get {
                return ResourceManager.GetString("StaticMac6097Config_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá MAC.
        /// </summary>
        internal static string StaticMac6097Config_Mac {
            get {
                return ResourceManager.GetString("StaticMac6097Config_Mac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Přiřazení k portu (Statické).
        /// </summary>
        internal static string StaticMac6097Config_Memberships {
            get {
                return ResourceManager.GetString("StaticMac6097Config_Memberships", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá String.
        /// </summary>
        internal static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Příkon (celkem).
        /// </summary>
        internal static string SupplyCurrent3ChStatus_PowerConsumptionTotal {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_PowerConsumptionTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Proud 1.
        /// </summary>
        internal static string SupplyCurrent3ChStatus_PrimaryCurrent {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_PrimaryCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí 1.
        /// </summary>
        internal static string SupplyCurrent3ChStatus_PrimaryVoltage {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_PrimaryVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Proud 2.
        /// </summary>
        internal static string SupplyCurrent3ChStatus_SecondaryCurrent {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_SecondaryCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí 2.
        /// </summary>
        internal static string SupplyCurrent3ChStatus_SecondaryVoltage {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_SecondaryVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Proud 3.
        /// </summary>
        internal static string SupplyCurrent3ChStatus_TertiaryCurrent {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_TertiaryCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí 3.
        /// </summary>
        internal static string SupplyCurrent3ChStatus_TertiaryVoltage {
            get {
                return ResourceManager.GetString("SupplyCurrent3ChStatus_TertiaryVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Stav.
        /// </summary>
        internal static string SupplyPriSecSimpleStatus_Primary {
            get {
                return ResourceManager.GetString("SupplyPriSecSimpleStatus_Primary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Záložní napájení.
        /// </summary>
        internal static string SupplyPriSecSimpleStatus_Secondary {
            get {
                return ResourceManager.GetString("SupplyPriSecSimpleStatus_Secondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí Primární (aktuálního).
        /// </summary>
        internal static string SupplyPriSecStatus_PrimaryAvg {
            get {
                return ResourceManager.GetString("SupplyPriSecStatus_PrimaryAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí Primární (maximální).
        /// </summary>
        internal static string SupplyPriSecStatus_PrimaryMax {
            get {
                return ResourceManager.GetString("SupplyPriSecStatus_PrimaryMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí Primární (minimální).
        /// </summary>
        internal static string SupplyPriSecStatus_PrimaryMin {
            get {
                return ResourceManager.GetString("SupplyPriSecStatus_PrimaryMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí Sekundární (aktuální).
        /// </summary>
        internal static string SupplyPriSecStatus_SecondaryAvg {
            get {
                return ResourceManager.GetString("SupplyPriSecStatus_SecondaryAvg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí Sekundární (maximální).
        /// </summary>
        internal static string SupplyPriSecStatus_SecondaryMax {
            get {
                return ResourceManager.GetString("SupplyPriSecStatus_SecondaryMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Napětí Sekundární (minimální).
        /// </summary>
        internal static string SupplyPriSecStatus_SecondaryMin {
            get {
                return ResourceManager.GetString("SupplyPriSecStatus_SecondaryMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Port.
        /// </summary>
        internal static string SyslogServersConfig_Enabled {
            get {
                return ResourceManager.GetString("SyslogServersConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Host.
        /// </summary>
        internal static string SyslogServersConfig_Host {
            get {
                return ResourceManager.GetString("SyslogServersConfig_Host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string SyslogV01Config_Enabled {
            get {
                return ResourceManager.GetString("SyslogV01Config_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Host.
        /// </summary>
        internal static string TacacsPlusTableV02Config_Host {
            get {
                return ResourceManager.GetString("TacacsPlusTableV02Config_Host", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolená komunikace s serverem.
        /// </summary>
        internal static string TacacsPlusTableV02Config_ServerEnabled {
            get {
                return ResourceManager.GetString("TacacsPlusTableV02Config_ServerEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Klíč.
        /// </summary>
        internal static string TacacsPlusTableV02Config_ServerKey {
            get {
                return ResourceManager.GetString("TacacsPlusTableV02Config_ServerKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Timeout.
        /// </summary>
        internal static string TacacsPlusTableV02Config_Timeout {
            get {
                return ResourceManager.GetString("TacacsPlusTableV02Config_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povoleno.
        /// </summary>
        internal static string TamperTableConfig_Enabled {
            get {
                return ResourceManager.GetString("TamperTableConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Poslouchat na portu.
        /// </summary>
        internal static string TcpConnEventGlobalBaseConfig_ListenPort {
            get {
                return ResourceManager.GetString("TcpConnEventGlobalBaseConfig_ListenPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Řetězec.
        /// </summary>
        internal static string TcpConnEventPatternV01Config_Pattern {
            get {
                return ResourceManager.GetString("TcpConnEventPatternV01Config_Pattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Změna stavu:.
        /// </summary>
        internal static string TcpTrapTableConfig_StateChangeTrap {
            get {
                return ResourceManager.GetString("TcpTrapTableConfig_StateChangeTrap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Board temperature.
        /// </summary>
        internal static string TemperatureBoardStatus_Board {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Board", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Chip temperature.
        /// </summary>
        internal static string TemperatureBoardStatus_Chip {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Chip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Chip fan state.
        /// </summary>
        internal static string TemperatureBoardStatus_ChipFanState {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_ChipFanState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Usemi 1 temperature.
        /// </summary>
        internal static string TemperatureBoardStatus_Usemi1 {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Usemi1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Usemi 1 fan state.
        /// </summary>
        internal static string TemperatureBoardStatus_Usemi1FanState {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Usemi1FanState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Usemi 2 temperature.
        /// </summary>
        internal static string TemperatureBoardStatus_Usemi2 {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Usemi2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Usemi 2 fan state.
        /// </summary>
        internal static string TemperatureBoardStatus_Usemi2FanState {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Usemi2FanState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Usemi 3 temperature.
        /// </summary>
        internal static string TemperatureBoardStatus_Usemi3 {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Usemi3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Usemi 3 fan state.
        /// </summary>
        internal static string TemperatureBoardStatus_Usemi3FanState {
            get {
                return ResourceManager.GetString("TemperatureBoardStatus_Usemi3FanState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolená komunikace s serverem.
        /// </summary>
        internal static string TemperatureTrapConfig_Enabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Limit.
        /// </summary>
        internal static string TemperatureTrapConfig_Limit {
            get {
                return ResourceManager.GetString("TemperatureTrapConfig_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Limit.
        /// </summary>
        internal static string TemperatureTrapConfigMainChip_Limit {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigMainChip_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Implicitní limit pro hlavní čip.
        /// </summary>
        internal static string TemperatureTrapConfigMainChip_MainChipLimit {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigMainChip_MainChipLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit přes hranici pro hlavní čip.
        /// </summary>
        internal static string TemperatureTrapConfigMainChip_MainChipOverLimitEnabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigMainChip_MainChipOverLimitEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit pod hranicí pro hlavní čip.
        /// </summary>
        internal static string TemperatureTrapConfigMainChip_MainChipUnderLimitEnabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigMainChip_MainChipUnderLimitEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit přes hranici.
        /// </summary>
        internal static string TemperatureTrapConfigMainChip_OverLimitEnabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigMainChip_OverLimitEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit pod hranicí.
        /// </summary>
        internal static string TemperatureTrapConfigMainChip_UnderLimitEnabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigMainChip_UnderLimitEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Limit.
        /// </summary>
        internal static string TemperatureTrapConfigV49_Limit {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigV49_Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit přes hranici.
        /// </summary>
        internal static string TemperatureTrapConfigV49_OverLimitEnabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigV49_OverLimitEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Povolit pod hranicí.
        /// </summary>
        internal static string TemperatureTrapConfigV49_UnderLimitEnabled {
            get {
                return ResourceManager.GetString("TemperatureTrapConfigV49_UnderLimitEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Letní čas.
        /// </summary>
        internal static string TimeStatus_DaylightSavingTime {
            get {
                return ResourceManager.GetString("TimeStatus_DaylightSavingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Čas.
        /// </summary>
        internal static string TimeStatus_Time {
            get {
                return ResourceManager.GetString("TimeStatus_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá timezone index.
        /// </summary>
        internal static string TimeStatus_TimezoneOffset {
            get {
                return ResourceManager.GetString("TimeStatus_TimezoneOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Režim.
        /// </summary>
        internal static string TopologyModeBaseConfig_Mode {
            get {
                return ResourceManager.GetString("TopologyModeBaseConfig_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Forward delay.
        /// </summary>
        internal static string TopologyRstpBasicConfig_ForwardDelay {
            get {
                return ResourceManager.GetString("TopologyRstpBasicConfig_ForwardDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Hello time.
        /// </summary>
        internal static string TopologyRstpBasicConfig_HelloTime {
            get {
                return ResourceManager.GetString("TopologyRstpBasicConfig_HelloTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Max. age.
        /// </summary>
        internal static string TopologyRstpBasicConfig_MaxAge {
            get {
                return ResourceManager.GetString("TopologyRstpBasicConfig_MaxAge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Priorita.
        /// </summary>
        internal static string TopologyRstpBasicConfig_Priority {
            get {
                return ResourceManager.GetString("TopologyRstpBasicConfig_Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Designated root.
        /// </summary>
        internal static string TopologyRstpBasicStatus_DesignatedRoot {
            get {
                return ResourceManager.GetString("TopologyRstpBasicStatus_DesignatedRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Forward delay.
        /// </summary>
        internal static string TopologyRstpBasicStatus_ForwardDelay {
            get {
                return ResourceManager.GetString("TopologyRstpBasicStatus_ForwardDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Hello time.
        /// </summary>
        internal static string TopologyRstpBasicStatus_HelloTime {
            get {
                return ResourceManager.GetString("TopologyRstpBasicStatus_HelloTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Max. age.
        /// </summary>
        internal static string TopologyRstpBasicStatus_MaxAge {
            get {
                return ResourceManager.GetString("TopologyRstpBasicStatus_MaxAge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Admin cost.
        /// </summary>
        internal static string TopologyRstpPortConfig_AdminCost {
            get {
                return ResourceManager.GetString("TopologyRstpPortConfig_AdminCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Admin edge.
        /// </summary>
        internal static string TopologyRstpPortConfig_AdminEdge {
            get {
                return ResourceManager.GetString("TopologyRstpPortConfig_AdminEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Stav.
        /// </summary>
        internal static string TopologyRstpPortConfig_PortEnabled {
            get {
                return ResourceManager.GetString("TopologyRstpPortConfig_PortEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Port priorita.
        /// </summary>
        internal static string TopologyRstpPortConfig_PortPriority {
            get {
                return ResourceManager.GetString("TopologyRstpPortConfig_PortPriority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Port role.
        /// </summary>
        internal static string TopologyRstpPortStatus_PortRole {
            get {
                return ResourceManager.GetString("TopologyRstpPortStatus_PortRole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Port state.
        /// </summary>
        internal static string TopologyRstpPortStatus_PortState {
            get {
                return ResourceManager.GetString("TopologyRstpPortStatus_PortState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Změna stavu linky:.
        /// </summary>
        internal static string TrapTableBaseConfig_Link {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Odchozí provoz (celkem):.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalEgress {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalEgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Limit.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalEgressLimit {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalEgressLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Nad limitem odchozího provozu vrás dle poměru.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalEgressOverLimit {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalEgressOverLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Pod limitem odchozího provozu vrás dle poměru.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalEgressUnderLimit {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalEgressUnderLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Příchozí provoz (celkem):.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalIngress {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalIngress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Limit.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalIngressLimit {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalIngressLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Nad limitem příchozího provozu vrás dle poměru.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalIngressOverLimit {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalIngressOverLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Pod limitem příchozího provozu vrás dle poměru.
        /// </summary>
        internal static string TrapTableBaseConfig_TotalIngressUnderLimit {
            get {
                return ResourceManager.GetString("TrapTableBaseConfig_TotalIngressUnderLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Změna stavu:.
        /// </summary>
        internal static string UsbStatusTrapConfig_Enabled {
            get {
                return ResourceManager.GetString("UsbStatusTrapConfig_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Heslo.
        /// </summary>
        internal static string UsersTableV02Config_Password {
            get {
                return ResourceManager.GetString("UsersTableV02Config_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá `.
        /// </summary>
        internal static string UsersTableV02Config_PasswordChangeButtonDummyVal {
            get {
                return ResourceManager.GetString("UsersTableV02Config_PasswordChangeButtonDummyVal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Jméno.
        /// </summary>
        internal static string UsersTableV02Config_Username {
            get {
                return ResourceManager.GetString("UsersTableV02Config_Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Aktivní.
        /// </summary>
        internal static string Vlan107Config_Enabled {
            get {
                return ResourceManager.GetString("Vlan107Config_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Index.
        /// </summary>
        internal static string Vlan107Config_Index {
            get {
                return ResourceManager.GetString("Vlan107Config_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá Přiřazení k portu (Statické).
        /// </summary>
        internal static string Vlan107Config_Memberships {
            get {
                return ResourceManager.GetString("Vlan107Config_Memberships", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který odpovídá VID.
        /// </summary>
        internal static string Vlan107Config_Vid {
            get {
                return ResourceManager.GetString("Vlan107Config_Vid", resourceCulture);
            }
        }
    }
}
