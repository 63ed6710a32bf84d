/*
 * Lists the application kinds the shared code can tell apart, with None as the zero default.
 */
namespace IXNEREN.Share {
    public enum AppType {
        None = 0,
        Redwall,
        Peridect,
        PeridectPlus,
        ElFar,
        Eza,
        Geutebrück,
        R62,
        MAM,
        Mamba,
        MG,
        Sick,
        VAlert,
        GSM,
    }
}
