using System.Security.Cryptography.X509Certificates;

namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Outcome of the chain check of the program file's certificate and the chain flag that decided it.
    /// </summary>
    public class CertExeValidatinoObject
    {
        public FirmwareCheck.AuthenticationStatus AuthStatus { get; set; }
        public X509ChainStatusFlags ChainStatusFlag { get; set; }
    }
}
