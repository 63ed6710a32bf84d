namespace IXNEREN.Translates.Resources {
    internal partial class ConfigPropertyStrings {
        
        internal static string Vlan6097Config_Enabled {
            get {
                return ResourceManager.GetString("Vlan6097Config_Enabled", resourceCulture);
            }
        }
        
        internal static string Vlan6097Config_Index {
            get {
                return ResourceManager.GetString("Vlan6097Config_Index", resourceCulture);
            }
        }
        
        internal static string Vlan6097Config_Memberships {
            get {
                return ResourceManager.GetString("Vlan6097Config_Memberships", resourceCulture);
            }
        }
        
        internal static string Vlan6097Config_OverridePriority {
            get {
                return ResourceManager.GetString("Vlan6097Config_OverridePriority", resourceCulture);
            }
        }
        
        internal static string Vlan6097Config_Priority {
            get {
                return ResourceManager.GetString("Vlan6097Config_Priority", resourceCulture);
            }
        }
        
        internal static string Vlan6097Config_Vid {
            get {
                return ResourceManager.GetString("Vlan6097Config_Vid", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_BackupOver {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_BackupOver", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_BackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_BackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_BackupUnder {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_BackupUnder", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_BackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_BackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_PrimaryOver {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_PrimaryOver", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_PrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_PrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_PrimaryUnder {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_PrimaryUnder", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig_PrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig_PrimaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_BackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_BackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_BackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_BackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_OverBackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_OverBackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_OverBackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_OverBackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_OverPrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_OverPrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_OverPrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_OverPrimaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_OverTertiaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_OverTertiaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_OverTertiaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_OverTertiaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_PrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_PrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_PrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_PrimaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_TertiaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_TertiaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_TertiaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_TertiaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_UnderBackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_UnderBackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_UnderBackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_UnderBackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_UnderPrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_UnderPrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_UnderPrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_UnderPrimaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_UnderTertiaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_UnderTertiaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfig3CH_UnderTertiaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfig3CH_UnderTertiaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_BackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_BackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_BackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_BackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_OverBackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_OverBackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_OverBackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_OverBackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_OverPrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_OverPrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_OverPrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_OverPrimaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_PrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_PrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_PrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_PrimaryUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_UnderBackupOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_UnderBackupOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_UnderBackupUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_UnderBackupUnderLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_UnderPrimaryOverLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_UnderPrimaryOverLimit", resourceCulture);
            }
        }
        
        internal static string VoltageTrapConfigV49_UnderPrimaryUnderLimit {
            get {
                return ResourceManager.GetString("VoltageTrapConfigV49_UnderPrimaryUnderLimit", resourceCulture);
            }
        }
    }
}
