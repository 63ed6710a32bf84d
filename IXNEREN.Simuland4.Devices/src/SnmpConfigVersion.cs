/*
 * Ver2 is 0 and Ver3 is 1, unlike SnmpVersion, where Ver2 is 1 and Ver3 is 3.
 */
namespace IXNEREN.Simuland4.Devices;

public enum SnmpConfigVersion
{
    Ver2,
    Ver3,
}
