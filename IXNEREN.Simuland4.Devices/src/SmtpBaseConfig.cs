/*
 * Empty base type grouping mail server configurations under BaseConfig.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class SmtpBaseConfig : BaseConfig
    {

    }
}
