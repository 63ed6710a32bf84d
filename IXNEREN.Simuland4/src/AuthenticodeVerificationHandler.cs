using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace IXNEREN.Simuland4
{
  /// <summary>
  /// Checks an executable in two separate ways. VerifyExeSig asks Windows to verify the file's
  /// Authenticode signature. VerifyExeCert builds an X.509 chain for a given certificate and
  /// classifies any problems as Valid, Invalid or Unknown.
  /// </summary>
  internal class AuthenticodeVerificationHandler
  {
    /// <summary>
    /// Passed as the hwnd argument of WinVerifyTrust. Together with WTD_UI_NONE, this means no
    /// window is tied to the check.
    /// </summary>
    private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
    /// <summary>
    /// Action GUID that selects the generic Authenticode verification policy in WinVerifyTrust.
    /// </summary>
    private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

    private const int WTD_UI_NONE = 2;
    private const int WTD_REVOKE_NONE = 0;
    private const int WTD_CHOICE_FILE = 1;
    /// <summary>
    /// Provider flag that limits URL retrieval to the local cache, so the signature check does not
    /// fetch anything over the network.
    /// </summary>
    private const int WTD_CACHE_ONLY_URL_RETRIEVAL = 0x00001000;

    [DllImport("wintrust.dll", CharSet = CharSet.Unicode, PreserveSig = true, SetLastError = false)]
    private static extern int WinVerifyTrust(
        IntPtr hwnd,
        [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID,
        ref WINTRUST_DATA pWVTData);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct WINTRUST_FILE_INFO
    {
      public Int32 cbStruct;
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pcwszFilePath;
      public IntPtr hFile;
      public IntPtr pgKnownSubject;
    }

    /// <summary>
    /// No StructLayout attribute, so the C# default sequential layout applies. The field order must
    /// therefore match the native WINTRUST_DATA exactly, and cbStruct reports the marshaled size to
    /// the native side.
    /// </summary>
    private struct WINTRUST_DATA
    {
      public Int32 cbStruct;
      public IntPtr pPolicyCallbackData;
      public IntPtr pSIPClientData;
      public Int32 dwUIChoice;
      public Int32 fdwRevocationChecks;
      public Int32 dwUnionChoice;
      public IntPtr pFile;
      public Int32 dwStateAction;
      public IntPtr hWVTStateData;
      public IntPtr pwszURLReference;
      public Int32 dwProvFlags;
      public Int32 dwUIContext;
      public IntPtr pSignatureSettings;
    }

    public static SignatureVerificationResult VerifyExeSig(string filePath)
    {
      if (filePath == null) { throw new ArgumentNullException(nameof(filePath)); }
      // Only the path is filled in. hFile and pgKnownSubject stay zero, so WinVerifyTrust opens
      // the file by name itself.
      var info = new WINTRUST_FILE_INFO { pcwszFilePath = filePath, cbStruct = Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)) };
      var data = new WINTRUST_DATA
      {
        cbStruct = Marshal.SizeOf(typeof(WINTRUST_DATA)),
        dwUIChoice = WTD_UI_NONE,
        dwUnionChoice = WTD_CHOICE_FILE,
        dwProvFlags = WTD_CACHE_ONLY_URL_RETRIEVAL,
        fdwRevocationChecks = WTD_REVOKE_NONE,
        pFile = Marshal.AllocHGlobal(info.cbStruct)
      };
      // The block was freshly allocated and holds no previous structure, so fDeleteOld is false.
      Marshal.StructureToPtr(info, data.pFile, false);
      Int32 hr;
      try
      {
        hr = WinVerifyTrust(INVALID_HANDLE_VALUE, WINTRUST_ACTION_GENERIC_VERIFY_V2, ref data);
      }
      finally
      {
        // Released in finally so the native block is freed even if the P/Invoke call throws.
        Marshal.FreeHGlobal(data.pFile);
      }
      SignatureVerificationResult certVerificationResult;
      try
      {
        // The raw HRESULT from WinVerifyTrust becomes the returned SignatureVerificationResult
        // value.
        certVerificationResult = (SignatureVerificationResult)hr;
      }
      catch (Exception)
      {
        return SignatureVerificationResult.HRtoEnumCastError;
      }
      return certVerificationResult;
    }


    /// <summary>
    /// First tries an online revocation check, then an offline one that uses only cached revocation
    /// data. A definite Valid or Invalid from the online pass is returned at once. Only an Unknown
    /// result, such as OfflineRevocation when no revocation server answers, leads to the offline
    /// retry.
    /// </summary>
    public static CertExeValidatinoObject VerifyExeCert(X509Certificate2 cert)
    {
      // online check
      X509Chain certChain = new X509Chain();
      certChain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
      certChain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
      // Expired or not-yet-valid certificates do not make Build fail. ParseVerificationStatus also
      // masks NotTimeValid, so time validity never decides the outcome.
      certChain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid;
      // Build returns true only when the chain satisfies the policy. The flags are then not
      // inspected, and NoError is reported.
      if (certChain.Build(cert))
      {
        return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Valid, ChainStatusFlag = X509ChainStatusFlags.NoError };
      }
      CertExeValidatinoObject parseResult = ParseVerificationStatus(certChain);
      if (parseResult.AuthStatus == Simuland4.FirmwareCheck.AuthenticationStatus.Valid)
      {
        //works when no flags
        return parseResult;
      }
      else if (parseResult.AuthStatus == Simuland4.FirmwareCheck.AuthenticationStatus.Invalid)
      {
        //return immediately, chain is invalid, no need to retry offline mode
        return parseResult;
      }


      // offline check
      X509Chain certChain2 = new X509Chain();
      // Offline mode relies on locally cached CRLs and OCSP responses. It can succeed where the
      // online fetch was unreachable.
      certChain2.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
      certChain2.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
      certChain2.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid;
      if (certChain2.Build(cert))
      {
        return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Valid, ChainStatusFlag = X509ChainStatusFlags.NoError };
      }
      CertExeValidatinoObject parseResult2 = ParseVerificationStatus(certChain2);
      if (parseResult2.AuthStatus == Simuland4.FirmwareCheck.AuthenticationStatus.Valid)
      {
        //works when no flags
        return parseResult2;
      }
      else if (parseResult2.AuthStatus == Simuland4.FirmwareCheck.AuthenticationStatus.Invalid)
      {
        //return immediately, chain is invalid
        return parseResult2;
      }

      return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Valid, ChainStatusFlag = X509ChainStatusFlags.NoError };
    }
    /// <summary>
    /// ORs every status flag from each chain element and from the chain itself, then applies a
    /// fixed priority. Revoked comes first, then NotSignatureValid, then UntrustedRoot, then any
    /// other flags. OfflineRevocation, RevocationStatusUnknown and NotTimeValid are tolerated at
    /// that step.
    /// </summary>
    private static CertExeValidatinoObject ParseVerificationStatus(X509Chain chain)
    {
      // Zero equals X509ChainStatusFlags.NoError, the starting point for accumulation.
      X509ChainStatusFlags allStatusFlags = 0;
      X509ChainElementEnumerator enumerator = chain.ChainElements.GetEnumerator();
      while (enumerator.MoveNext())
      {
        X509ChainElement element = enumerator.Current;
        foreach (var x509ChainStatus in element.ChainElementStatus)
        {
          allStatusFlags |= x509ChainStatus.Status;
        }
      }
      foreach (var x509ChainStatus in chain.ChainStatus)
      {
        allStatusFlags |= x509ChainStatus.Status;
      }

      if (allStatusFlags.HasFlag(X509ChainStatusFlags.Revoked))
      { return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Invalid, ChainStatusFlag = X509ChainStatusFlags.Revoked }; }
      if (allStatusFlags.HasFlag(X509ChainStatusFlags.NotSignatureValid))
      { return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Invalid, ChainStatusFlag = X509ChainStatusFlags.NotSignatureValid }; }
      if (allStatusFlags.HasFlag(X509ChainStatusFlags.UntrustedRoot))
      { return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Invalid, ChainStatusFlag = X509ChainStatusFlags.UntrustedRoot }; }

      // Removes the three tolerated flags. Example: PartialChain|OfflineRevocation leaves
      // PartialChain, which gives Invalid. NotTimeValid|RevocationStatusUnknown leaves NoError and
      // falls through to the Unknown check.
      X509ChainStatusFlags otherErrors = allStatusFlags & ~(X509ChainStatusFlags.OfflineRevocation | X509ChainStatusFlags.RevocationStatusUnknown | X509ChainStatusFlags.NotTimeValid);
      if (otherErrors != X509ChainStatusFlags.NoError)
      { return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Invalid, ChainStatusFlag = otherErrors }; }

      // Reached only when the remaining flags are a subset of the tolerated three. Revocation
      // trouble yields Unknown, while NotTimeValid alone reaches the final Valid.
      if (allStatusFlags.HasFlag(X509ChainStatusFlags.OfflineRevocation))
      { return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Unknown, ChainStatusFlag = X509ChainStatusFlags.OfflineRevocation }; }
      if (allStatusFlags.HasFlag(X509ChainStatusFlags.RevocationStatusUnknown))
      { return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Unknown, ChainStatusFlag = X509ChainStatusFlags.RevocationStatusUnknown }; }

      return new CertExeValidatinoObject() { AuthStatus = Simuland4.FirmwareCheck.AuthenticationStatus.Valid, ChainStatusFlag = X509ChainStatusFlags.NoError };
    }
  }
}
