/*
 * Records every certificate passed to TrackCertificate and every chain made by CreateChain, so a
 * using block can reset them all at once. Dispose resets chains first, then certificates, clears
 * both lists and forces a full garbage collection.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System;

namespace IXNEREN.Simuland4.FirmwareCheck
{
  internal class X509Manager : IDisposable
  {
    private readonly List<X509Certificate2> _certificates = new();
    private readonly List<X509Chain> _chains = new();

    public X509Certificate2 TrackCertificate(X509Certificate2 certificate)
    {
      // A null certificate is not recorded and is returned unchanged.
      if (certificate != null)
        _certificates.Add(certificate);
      return certificate;
    }

    public X509Chain CreateChain(X509RevocationMode revocationMode, X509RevocationFlag revocationFlag, X509VerificationFlags verificationFlags)
    {
      var chain = new X509Chain();
      chain.ChainPolicy.RevocationMode = revocationMode;
      chain.ChainPolicy.RevocationFlag = revocationFlag;
      chain.ChainPolicy.VerificationFlags = verificationFlags;
      // Each chain gets the caller's revocation settings and a zero URL retrieval timeout, and is
      // recorded so Dispose resets it.
      chain.ChainPolicy.UrlRetrievalTimeout = TimeSpan.Zero;

      _chains.Add(chain);
      return chain;
    }

    public void Dispose()
    {
      // 1. Sprostimo verige (X509Chain implementira IDisposable in Reset, ki sprosti "chain elements")
      foreach (var chain in _chains)
      {
        chain.Reset();
      }
      _chains.Clear();

      // 2. Sprostimo certifikate (statusa pridobljena iz OS za revokacije)
      foreach (var cert in _certificates)
      {
        // Reset on a cert sprosti statuse, ki jih je OS morda naložil v cert,
        // to je opcijsko, najpomembnejše je Chain.Reset()
        try
        {
          // Reset failures are swallowed so that one bad certificate does not stop the rest from
          // being reset.
          cert.Reset();
        }
        catch
        {
          /* Ignore certs that hasnt been built properly */
        }
      }
      _certificates.Clear();
      System.GC.Collect(System.GC.MaxGeneration, System.GCCollectionMode.Forced);
    }
  }
}
