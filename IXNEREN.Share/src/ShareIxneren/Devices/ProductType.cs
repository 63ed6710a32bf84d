/*
 * Product categories are numbered implicitly from Unknown at zero, so inserting or reordering
 * members changes their numeric values.
 */
namespace ShareIxneren.Devices
{
    public enum ProductType
    {
        Unknown,

        CameraStatic,
        CameraDome,
        Server,
        PC,
        Recorder,

        Router,
        Switch,
        ControlUnits,
        Mios,
        Monitor,
        SFP,
        NIXOS_X86, TERAE_CIB, TERAE_PowerNode, TERAE_PowerNode_PLUS, TERAE_PowerNode_PRO, NIXOS_PowerNode_PRO, NIXOS_DC_PowerNode_PRO
    }
}
