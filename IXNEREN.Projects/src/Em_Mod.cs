/*
 * Empty base type for modules; Em_ModSerial derives from it.
 */
namespace IXNEREN.Projects
{
    public class Em_Mod : Em_Base
    {
    }
}
