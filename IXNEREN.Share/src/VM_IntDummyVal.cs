/*
 * Subclass of VM_IntVal that adds nothing and keeps all inherited behaviour.
 */
namespace IXNEREN.Share
{
    public class VM_IntDummyVal : VM_IntVal
    {
        public VM_IntDummyVal()
        {
        }
    }
}
