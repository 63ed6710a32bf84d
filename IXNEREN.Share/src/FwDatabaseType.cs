/*
 * Kinds of firmware database, with None as the zero default.
 */
namespace IXNEREN.Share{
    public enum FwDatabaseType {
        None = 0,        
        IxnerenMain,
        IxnerenApp,
        IxnerenPoe,
        IxnerenMise,
        MiosMain
    }
}
