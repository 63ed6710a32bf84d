/*
 * Declares an internal source kind and a public authentication status, each with None as its zero
 * default.
 */
using System.IO;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace IXNEREN.Simuland4.FirmwareCheck
{
	internal enum ValidationObjectSource
	{
		None = 0,
		Store,
		Document,
		Path
	}
	public enum AuthenticationStatus
	{
		None = 0,
		Unknown,
		Invalid,
		NoGuarantee,
		Valid
	}
}
