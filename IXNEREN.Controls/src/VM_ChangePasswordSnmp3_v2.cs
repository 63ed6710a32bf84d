/*
 * Adds nothing to VM_ChangePasswordSnmp3_v1; only the type differs.
 */
namespace IXNEREN.Controls;

public class VM_ChangePasswordSnmp3_v2 : VM_ChangePasswordSnmp3_v1
{
}
