/*
 * Lists update outcomes, with None as the zero default.
 */
namespace IXNEREN.Simuland4.UpdateCertificate
{
	public enum UpdateResult
	{
		None = 0,
		Error,
		AlreadyHaveLatest,
		Success
	}
}
