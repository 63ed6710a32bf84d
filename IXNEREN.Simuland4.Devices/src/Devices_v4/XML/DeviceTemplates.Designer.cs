namespace IXNEREN.Simuland4.Devices.Devices_v4.XML {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder-Klasse
    // über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DeviceTemplates {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceTemplates() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXNEREN.Simuland4.Devices.Devices_v4.XML.DeviceTemplates", typeof(DeviceTemplates).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen
        ///   Threads für alle Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _200M_0_0_5_FC_BOX {
            get {
                return ResourceManager.GetString("200M-0.0.5.FC-BOX", resourceCulture);
            }
        }
        
        public static string _200M_2_1_4_E {
            get {
                return ResourceManager.GetString("200M-2.1.4.E", resourceCulture);
            }
        }
        
        public static string _200M_RS_E6 {
            get {
                return ResourceManager.GetString("200M-RS.E6", resourceCulture);
            }
        }
        
        public static string _20G_2X_0_2_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("20G-2X.0.2.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _20G_2X_0_3_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("20G-2X.0.3.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _20G_2X_1_16_F_POE_320_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.1.16.F-POE-320-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _20G_2X_1_16_F_POE_750_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.1.16.F-POE-750-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _20G_2X_1_16_FC_POE_320_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.1.16.FC-POE-320-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _20G_2X_1_24_F_POE_320_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.1.24.F-POE-320-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _20G_2X_1_24_F_POE_750_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.1.24.F-POE-750-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _20G_2X_3_0_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("20G-2X.3.0.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _20G_2X_8_0_F_BOX {
            get {
                return ResourceManager.GetString("20G-2X.8.0.F-BOX", resourceCulture);
            }
        }
        
        public static string _20G_2X_8_0_G_BOX {
            get {
                return ResourceManager.GetString("20G-2X.8.0.G-BOX", resourceCulture);
            }
        }
        
        public static string _20G_2X_8C_0_F_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.8C.0.F-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _20G_2X_8C_0_F_UNIT_1U_DC {
            get {
                return ResourceManager.GetString("20G-2X.8C.0.F-UNIT/1U-DC", resourceCulture);
            }
        }
        
        public static string _20G_2X_8C_0_G_UNIT_1U {
            get {
                return ResourceManager.GetString("20G-2X.8C.0.G-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _2G_10S_F_UNIT_1U {
            get {
                return ResourceManager.GetString("2G-10S.F-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _2G_1C_0_8_FC_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-1C.0.8.FC-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_1C_0_8_FC_BOX_PoE_PP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-1C.0.8.FC-BOX-PoE-PP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_1C_0_8_GC_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-1C.0.8.GC-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_1C_0_8_GC_BOX_PoE_PP__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-1C.0.8.GC-BOX-PoE-PP (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2_1_4_E {
            get {
                return ResourceManager.GetString("2G-2.1.4.E", resourceCulture);
            }
        }
        
        public static string _2G_2_1_4_E__ {
            get {
                return ResourceManager.GetString("2G-2.1.4.E++", resourceCulture);
            }
        }
        
        public static string _2G_2_1_7_E {
            get {
                return ResourceManager.GetString("2G-2.1.7.E", resourceCulture);
            }
        }
        
        public static string _2G_2_3_0_E {
            get {
                return ResourceManager.GetString("2G-2.3.0.E", resourceCulture);
            }
        }
        
        public static string _2G_2_7_1_0_F_BOX {
            get {
                return ResourceManager.GetString("2G-2.7.1.0.F-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2C_0_8_F_BOX_PoE_HP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2C.0.8.F-BOX-PoE-HP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2C_0_8_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2C.0.8.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2C_0_8_F_BOX_PoE_PP__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2C.0.8.F-BOX-PoE-PP (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2C_0_8_F_BOX_PoE_PP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2C.0.8.F-BOX-PoE-PP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2C_0_8_G_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2C.0.8.G-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2C_0_8_G_BOX_PoE_PP__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2C.0.8.G-BOX-PoE-PP (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2C_1_16_E {
            get {
                return ResourceManager.GetString("2G-2C.1.16.E", resourceCulture);
            }
        }
        
        public static string _2G_2C_8S_0_0_F_BOX {
            get {
                return ResourceManager.GetString("2G-2C.8S.0.0.F-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2C_8S_0_0_F_BOX__r1_ {
            get {
                return ResourceManager.GetString("2G-2C.8S.0.0.F-BOX [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2C_8S_0_0_G_BOX {
            get {
                return ResourceManager.GetString("2G-2C.8S.0.0.G-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2C_8S_0_0_G_BOX__r1_ {
            get {
                return ResourceManager.GetString("2G-2C.8S.0.0.G-BOX [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE__M_PoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE (M-PoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE_HP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE-HP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE_PP__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE-PP (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE_PP__HiPoE___r2_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE-PP (HiPoE) [r2]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE_PP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE-PP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_F_BOX_PoE_PP__M_PoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.F-BOX-PoE-PP (M-PoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_2_G_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.2.G-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_F_BOX_PoE {
            get {
                return ResourceManager.GetString("2G-2S.0.3.F-BOX-PoE", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_F_BOX_PoE__HiPoE___r2_ {
            get {
                return ResourceManager.GetString("2G-2S.0.3.F-BOX-PoE (HiPoE) [r2]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_F_BOX_PoE__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.3.F-BOX-PoE (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_F_BOX_PoE__PoE____r1_ {
            get {
                return ResourceManager.GetString("2G-2S.0.3.F-BOX-PoE (PoE+) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.3.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_F_BOX_PoE_PP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.0.3.F-BOX-PoE-PP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_FC_BOX {
            get {
                return ResourceManager.GetString("2G-2S.0.3.FC-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_G_BOX_PoE__PoE__ {
            get {
                return ResourceManager.GetString("2G-2S.0.3.G-BOX-PoE (PoE+)", resourceCulture);
            }
        }
        
        public static string _2G_2S_0_3_GC_BOX {
            get {
                return ResourceManager.GetString("2G-2S.0.3.GC-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_F_BOX {
            get {
                return ResourceManager.GetString("2G-2S.1.4.F-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_F_BOX_PoE_HP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.F-BOX-PoE-HP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_F_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.F-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_F_BOX_PoE_PP__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.F-BOX-PoE-PP (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_F_BOX_PoE_PP__M_PoE_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.F-BOX-PoE-PP (M-PoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_F_BOX_PoE_PP60__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.F-BOX-PoE-PP60 (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_G_BOX_PoE_PP__HiPoE_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.G-BOX-PoE-PP (HiPoE)", resourceCulture);
            }
        }
        
        public static string _2G_2S_1_4_G_BOX_PoE_PP__HiPoE___r1_ {
            get {
                return ResourceManager.GetString("2G-2S.1.4.G-BOX-PoE-PP (HiPoE) [r1]", resourceCulture);
            }
        }
        
        public static string _2G_2S_3_0_F_BOX {
            get {
                return ResourceManager.GetString("2G-2S.3.0.F-BOX", resourceCulture);
            }
        }
        
        public static string _2G_2S_3_0_F_BOX__r1_ {
            get {
                return ResourceManager.GetString("2G-2S.3.0.F-BOX [r1]", resourceCulture);
            }
        }
        
        public static string _2G_6S_1_16_E {
            get {
                return ResourceManager.GetString("2G-6S.1.16.E", resourceCulture);
            }
        }
        
        public static string _2G_6S_1_16_F_UNIT_1U {
            get {
                return ResourceManager.GetString("2G-6S.1.16.F-UNIT/1U", resourceCulture);
            }
        }
        
        public static string _2G_RS_E6 {
            get {
                return ResourceManager.GetString("2G-RS.E6", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1 {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_ElFar {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-ElFar", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_Eza {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-Eza", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_Geutebrück {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-Geutebrück", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_MAM {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-MAM", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_MG {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-MG", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_PeridectPlus {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-PeridectPlus", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_R62 {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-R62", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_1_Redwall {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-1-Redwall", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_2 {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-2", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_2_GSM {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-2-GSM", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_3 {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-3", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_3_Peridect {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-3-Peridect", resourceCulture);
            }
        }
        
        public static string OBRETO_DELTA_3_VAlert {
            get {
                return ResourceManager.GetString("OBRETO-DELTA-3-VAlert", resourceCulture);
            }
        }
        
        public static string OBRETO_G1 {
            get {
                return ResourceManager.GetString("OBRETO-G1", resourceCulture);
            }
        }
        
        public static string OBRETO_G2 {
            get {
                return ResourceManager.GetString("OBRETO-G2", resourceCulture);
            }
        }
        
        public static string OBRETO_G2E {
            get {
                return ResourceManager.GetString("OBRETO-G2E", resourceCulture);
            }
        }
        
        public static string OBRETO_G3 {
            get {
                return ResourceManager.GetString("OBRETO-G3", resourceCulture);
            }
        }
        
        public static string LAN232_MINI {
            get {
                return ResourceManager.GetString("LAN232-MINI", resourceCulture);
            }
        }
        
        public static string LAN485_MINI {
            get {
                return ResourceManager.GetString("LAN485-MINI", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
    }
}
