namespace IXNEREN.Simuland4
{
    /// <summary>
    /// Result of WinVerifyTrust for the program file: 0 when the Authenticode signature is valid,
    /// otherwise the HRESULT that WinVerifyTrust returned (e.g. TRUST_E_NOSIGNATURE).
    /// </summary>
    public enum SignatureVerificationResult
    {
        Success = 0,
        HRtoEnumCastError = -1
    }
}
