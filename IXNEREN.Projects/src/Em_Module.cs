/*
 * Empty base type with no members beyond Em_Base; Em_Module_Eth derives from it.
 */
namespace IXNEREN.Projects
{
    public class Em_Module : Em_Base
    {
    }
}
