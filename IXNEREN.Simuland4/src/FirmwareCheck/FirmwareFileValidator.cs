/*
 * Checks a signed XML firmware file. ValidateAsync loads the file on a worker task, streaming
 * small files directly and copying large ones into native memory first. It then builds up to two
 * validation objects from the first Signature element: one uses a certificate embedded in its
 * KeyInfo, the other a certificate from the current user's personal store. Each object's signature
 * and certificate chain are checked, and the chain must contain the certificate whose thumbprint
 * equals CERT_CRYPTO_HASH. The first Valid result wins, NoGuarantee is kept as a fallback and
 * anything else is Invalid. The result reaches the callback on the WPF dispatcher unless the
 * caller cancelled.
 */
using IXNEREN.Share;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;

namespace IXNEREN.Simuland4.FirmwareCheck
{
  /// <summary>
  /// Pairs a parsed SignedXml with the certificate chosen to verify it and records whether that
  /// certificate came from the document or a store.
  /// </summary>
  class FirmwareFileValidationObject
  {
    public X509Certificate2 Certificate;
    public SignedXml SignedXml;
    public ValidationObjectSource ValidationObjectSource;
  }
  static class FirmwareFileValidator
  {
    // CONSTANTS
    private const string Signature = "Signature";
    /// <summary>
    /// Compared case-insensitively with the thumbprint of every element of a built chain in
    /// ChainVerification.
    /// </summary>
    private const string CERT_CRYPTO_HASH  = "df3c24f9bfd666761b268073fe06d1cc8d4f82a4";
    
    private const int LARGE_FILE_THRESHOLD = 10 * 1024 * 1024; // 10 MB

    public static XmlDocument LoadXmlDocument_SelectImpl(string filePath, CancellationToken cancellationToken = default)
    {
      FileInfo fileInfo = new FileInfo(filePath);
      long fileSize = fileInfo.Length;

      // A file of exactly 10485760 bytes takes the native-memory path; one byte less uses the
      // default streaming loader.
      if (fileSize >= LARGE_FILE_THRESHOLD)
      {
        return LoadXml_NativeMemory(filePath, fileSize, cancellationToken);
      }
      else
      {
        return LoadXml_OptimizedDefault(filePath, cancellationToken);
      }
    }

    private static XmlDocument LoadXml_OptimizedDefault(string filePath, CancellationToken cancellationToken)
    {
      XmlDocument xmlDocument = new XmlDocument
      {
        PreserveWhitespace = false,
        // Prepreči XXE napade
        // Če je XML statičen/zaupanja vreden, resolver ne potrebujemo.
        // Če XML vsebuje zunanje reference (npr. DTD na spletu), bi to povzročilo napako namesto napada.
        XmlResolver = null
      };

      XmlReaderSettings readerSettings = new XmlReaderSettings()
      {
        DtdProcessing = DtdProcessing.Prohibit,
        IgnoreWhitespace = true,
        IgnoreComments = true,
        IgnoreProcessingInstructions = true,
        CloseInput = true,
        // Dodatna zaščita pri čitanju
        XmlResolver = null
      };

      // The file buffer size follows this thread's pooled buffer (8192 unless enlarged on the
      // thread). With CloseInput true, disposing the reader also closes the stream.
      using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, BufferPool.GetBuffer().Length, FileOptions.SequentialScan))
      using (var reader = XmlReader.Create(stream, readerSettings))
      {
        xmlDocument.Load(reader);
      }

      return xmlDocument;
    }

    private static unsafe XmlDocument LoadXml_NativeMemory(string filePath, long fileSize, CancellationToken cancellationToken)
    {
      IntPtr ptr = IntPtr.Zero;
      UnmanagedMemoryStream? unsafeStream = null;

      try
      {
        // AllocHGlobal takes an int size here, so files longer than int.MaxValue bytes are
        // rejected with an exception.
        if (fileSize > int.MaxValue)
        {
          throw new ArgumentOutOfRangeException($"Cannot allocate more than {int.MaxValue} chunk of memory -> XML file too large");
        }

        ptr = Marshal.AllocHGlobal((int)fileSize);
        byte[] buffer = BufferPool.GetBuffer();

        int totalBytes = 0;
        int bytesRead;

        using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, buffer.Length, FileOptions.SequentialScan))
        {
          // Copies the file in pooled-buffer chunks at offset totalBytes; a 20971520-byte file
          // with the 8192-byte buffer takes 2560 iterations. Cancellation is checked after each
          // read and returns null, and the finally block still frees the native block.
          while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
          {
            if (cancellationToken.IsCancellationRequested) return null!;

            Marshal.Copy(buffer, 0, IntPtr.Add(ptr, totalBytes), bytesRead);
            totalBytes += bytesRead;
          }
        }

        byte* pointer = (byte*)ptr.ToPointer();
        // The stream's length is totalBytes, the number of bytes actually copied, not the size
        // measured earlier.
        unsafeStream = new UnmanagedMemoryStream(pointer, totalBytes);

        var xmlDocument = new XmlDocument
        {
          PreserveWhitespace = false,
          XmlResolver = null
        };

        // CloseInput is false because the unmanaged stream is disposed in the finally block, just
        // before the memory under it is freed.
        var readerSettings = new XmlReaderSettings()
        {
          DtdProcessing = DtdProcessing.Prohibit,
          IgnoreWhitespace = true,
          IgnoreComments = true,
          IgnoreProcessingInstructions = true,
          CloseInput = false,
          XmlResolver = null
        };

        using (var reader = XmlReader.Create(unsafeStream, readerSettings))
        {
          // Load builds the whole tree in managed memory, so the native copy is no longer needed
          // once it returns.
          xmlDocument.Load(reader);
        }

        return xmlDocument;
      }
      finally
      {
        // Runs on success, cancellation and exception alike. The stream is disposed before the
        // memory it points at is released.
        unsafeStream?.Dispose();
        if (ptr != IntPtr.Zero)
        {
          Marshal.FreeHGlobal(ptr);
        }
      }
    }

    /// <summary>
    /// Called from the worker's finally block after every validation attempt, including failed and
    /// cancelled ones.
    /// </summary>
    private static void CleanupManagedMemory()
    {
      GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
    }


    /// <summary>
    /// The document-based object comes first and the store-based object second. Either can be null
    /// when its source yields no usable certificate, and Validate skips nulls.
    /// </summary>
    private static List<FirmwareFileValidationObject> GetValidationObjects(XmlDocument xmlDocument, X509Manager certManager)
    {
      var obj1 = GetValidationObject(xmlDocument, certManager);

      var obj2 = GetValidationObject(xmlDocument,
            StoreName.My,
            StoreLocation.CurrentUser,
            certManager);

      return new List<FirmwareFileValidationObject>
      {
        obj1,
        obj2
      };
    }
    /// <summary>
    /// Requires at least one Signature element (only the first is used) and exactly one KeyInfo
    /// clause, which must be X509Data. Among embedded certificates with the expected subject, the
    /// one with the latest NotAfter is kept. Any failure, including a thrown exception, returns
    /// null.
    /// </summary>
    private static FirmwareFileValidationObject GetValidationObject(XmlDocument xmlDocument, X509Manager certManager)
    {
      try
      {
        var valdiationObjectExcpetion = new Exception("Could not get validation object from file!");
        XmlNodeList nodeList = xmlDocument.GetElementsByTagName(Signature);
        if (nodeList.Count == 0)
          throw valdiationObjectExcpetion;
        
        SignedXml signedXml = new SignedXml(xmlDocument);
        signedXml.LoadXml((XmlElement)nodeList[0]!);

        var validationObject = new FirmwareFileValidationObject()
        {
          ValidationObjectSource = ValidationObjectSource.Document,
          SignedXml = signedXml
        };

        // The condition is true for every KeyInfo count except exactly 1.
        if (!(signedXml.KeyInfo.Count > 0) || !(signedXml.KeyInfo.Count <= 1))
          throw valdiationObjectExcpetion;

        foreach (var key in signedXml.KeyInfo)
        {
          if(key is not KeyInfoX509Data keyInfoX509Data)
            throw valdiationObjectExcpetion;

          foreach (X509Certificate2 cert in keyInfoX509Data.Certificates)
          {
            if (cert.Subject != "CN=fw.firmware.example")
              continue;
            // If two matching certificates expire in different years, the later one is kept. Each
            // certificate picked is wrapped in a new X509Certificate2 registered with certManager,
            // so it is reset when that manager is disposed.
            if (validationObject.Certificate == null || validationObject.Certificate.NotAfter < cert.NotAfter)
            {
              validationObject.Certificate = certManager.TrackCertificate(new X509Certificate2((X509Certificate)cert));
            }
          }
        }
        if(validationObject.Certificate == null)
          throw valdiationObjectExcpetion;

        return validationObject;

      }
      catch
      {
        return null!;
      }
    }
    /// <summary>
    /// Uses the same subject and latest-expiry selection, but takes certificates from the given
    /// store; the signature still comes from the document. An empty store or no matching subject
    /// returns null.
    /// </summary>
    private static FirmwareFileValidationObject GetValidationObject(XmlDocument xmlDocument, StoreName storeName, StoreLocation storeLocation, X509Manager certManager)
    {
      try
      {
        var valdiationObjectExcpetion = new Exception("Could not get validation object from store!");

        X509Store store = new X509Store(storeName, storeLocation);
        store.Open(OpenFlags.ReadOnly);


        XmlNodeList nodeList = xmlDocument.GetElementsByTagName(Signature);
        if (nodeList.Count == 0)
        {
          store.Close();
          throw valdiationObjectExcpetion;
        }

        SignedXml signedXml = new SignedXml(xmlDocument);
        signedXml.LoadXml((XmlElement)nodeList[0]!);

        var validationObject = new FirmwareFileValidationObject()
        {
          ValidationObjectSource = ValidationObjectSource.Store,
          SignedXml = signedXml
        };

        if (store.Certificates.Count <= 0)
        {
          store.Close();
          throw valdiationObjectExcpetion;
        }

        var storeCertEnumerator = store.Certificates.GetEnumerator();
        while (storeCertEnumerator.MoveNext())
        {
          if (storeCertEnumerator.Current.Subject != "CN=fw.firmware.example")
            continue;
          if (validationObject.Certificate == null || validationObject.Certificate.NotAfter < storeCertEnumerator.Current.NotAfter)
          {
            validationObject.Certificate = certManager.TrackCertificate(new X509Certificate2(storeCertEnumerator.Current));
          }
        }
        store.Close();

        if (validationObject.Certificate == null)
          throw valdiationObjectExcpetion;

        return validationObject;
      }
      catch
      {
        return null!;
      }
    }
    /// <summary>
    /// The signature check passes verifySignatureOnly true, so only the cryptographic signature is
    /// tested there, and the chain is judged separately. Online revocation is tried first; an
    /// Unknown result (revocation server unreachable) is retried in offline mode. Only Valid and
    /// NoGuarantee are passed on, and every other status becomes Invalid.
    /// </summary>
    private static AuthenticationStatus Authenticate(FirmwareFileValidationObject firmwareFileValidationObject, CancellationToken cancellationToken = default)
    {
      try
      {
        if (!firmwareFileValidationObject.SignedXml.CheckSignature(firmwareFileValidationObject.Certificate, true))
        {
          return AuthenticationStatus.Invalid;
        }
      }
      catch
      {
        return AuthenticationStatus.Invalid;
      }

      var authenticationStatus = ChainVerification(firmwareFileValidationObject.Certificate, X509RevocationMode.Online, cancellationToken);
      if (authenticationStatus == AuthenticationStatus.Unknown)//failed
      {
        authenticationStatus = ChainVerification(firmwareFileValidationObject.Certificate, X509RevocationMode.Offline, cancellationToken);
      }
      switch (authenticationStatus)
      {
        case AuthenticationStatus.NoGuarantee:
          return authenticationStatus;
        case AuthenticationStatus.Valid:
          return authenticationStatus;
        default:
          return AuthenticationStatus.Invalid;
      }
    }

    /// <summary>
    /// Each call uses its own X509Manager, so the chain is reset when the call returns. Revocation
    /// is checked for the entire chain.
    /// </summary>
    private static AuthenticationStatus ChainVerification(X509Certificate2 certificate, X509RevocationMode revocationMode, CancellationToken cancellationToken = default)
    {
      using (var certManager = new X509Manager()) // Inicializacija managerja
      {
        var chain = certManager.CreateChain(
            revocationMode,
            X509RevocationFlag.EntireChain,
            X509VerificationFlags.NoFlag);

        bool isBuildSuccesful = chain.Build(certificate);
        bool isCertFromFile = false;

        var chainEnumerator = chain.ChainElements.GetEnumerator();
        while (chainEnumerator.MoveNext())
        {
          // The pinned certificate must appear somewhere in the built chain. Without it the result
          // is Invalid even when Build succeeded; with it, a successful build is Valid and a
          // failed one is judged by ParseAuthStatus.
          if (chainEnumerator.Current.Certificate.Thumbprint.ToLower() == CERT_CRYPTO_HASH.ToLower())
            isCertFromFile = true;
        }

        if (!isCertFromFile) return AuthenticationStatus.Invalid;
        if (isBuildSuccesful) return AuthenticationStatus.Valid;

        // Parsanje statusa
        return ParseAuthStatus(chain, revocationMode == X509RevocationMode.Offline);
      }
    }

    /// <summary>
    /// Looks only at chain elements with the expected subject and ORs all their status flags.
    /// Checks run most severe first, so Revoked together with NotTimeValid gives Invalid.
    /// OfflineRevocation in online mode gives Unknown so the caller retries offline. With no
    /// element of that subject the result is Invalid.
    /// </summary>
    private static AuthenticationStatus ParseAuthStatus(X509Chain chain, bool crlOffline)
    {
      var chainEnumerator = chain.ChainElements.GetEnumerator();
      while (chainEnumerator.MoveNext())
      {
        var chainElement = chainEnumerator.Current;

        if (chainElement.Certificate.Subject != "CN=fw.firmware.example") continue;

        var status = X509ChainStatusFlags.NoError;
        foreach (var chainElementStatus in chainElement.ChainElementStatus) { status |= chainElementStatus.Status; }

        if (status.HasFlag(X509ChainStatusFlags.Revoked)) { return AuthenticationStatus.Invalid; }
        if (!crlOffline && status.HasFlag(X509ChainStatusFlags.OfflineRevocation)) { return AuthenticationStatus.Unknown; }
        if (status.HasFlag(X509ChainStatusFlags.NotTimeValid)) { return AuthenticationStatus.NoGuarantee; }
        if (status.HasFlag(X509ChainStatusFlags.RevocationStatusUnknown)) { return AuthenticationStatus.Valid; }
        if (status.HasFlag(X509ChainStatusFlags.NoError)) { return AuthenticationStatus.Valid; }
      }
      return AuthenticationStatus.Invalid;
    }

    /// <summary>
    /// One X509Manager is shared with GetValidationObjects, so every selected certificate is
    /// released on return. If the document object gives NoGuarantee and the store object gives
    /// Invalid, the result is NoGuarantee; any Valid returns at once.
    /// </summary>
    private static AuthenticationStatus Validate(XmlDocument xmlDocument)
    {
      using (var certManager = new X509Manager()) // Certificate managing
      {
        var authStatus = AuthenticationStatus.Invalid;
        foreach (var validationObject in GetValidationObjects(xmlDocument, certManager))
        {
          if (validationObject == null) continue;

          var result = Authenticate(validationObject, default);

          if (result == AuthenticationStatus.NoGuarantee)
          {
            authStatus = AuthenticationStatus.NoGuarantee;
            continue;
          }

          if (result == AuthenticationStatus.Valid)
          {
            // Certificates će bodo očiščeni zaradi using stavka
            return AuthenticationStatus.Valid;
          }
        }

        // Certificates će bodo očiščeni zaradi using stavka
        return authStatus;
      }
    }
    /// <summary>
    /// Returns immediately. Cancelling the returned source suppresses the callback, but load and
    /// validation already under way are only interrupted inside the large-file copy loop.
    /// </summary>
    public static CancellationTokenSource ValidateAsync(string xmlFilePath, Action<AuthenticationStatus, XmlDocument> callback)
    {
      CancellationTokenSource cts = new CancellationTokenSource();
      Task.Factory.StartNew(() => ValidateAsyncWorker_Handler(xmlFilePath, cts, callback));
      return cts;
    }

    private static void ValidateAsyncWorker_Handler(string xmlFilePath, CancellationTokenSource cts, Action<AuthenticationStatus, XmlDocument> callback)
    {
      try
      {
        // Helper metoda vrne null, če je ustavljena
        XmlDocument xmlDoc = LoadXmlDocument_SelectImpl(xmlFilePath, cts.Token);

        // Preverimo v glavni metodi
        if (cts.Token.IsCancellationRequested)
          return;

        // Validation itself takes no token, so cancellation is checked again after it finishes.
        AuthenticationStatus result = Validate(xmlDoc);

        // BeginInvoke queues the callback on Application.Current's dispatcher thread and does not
        // wait for it.
        if (!cts.Token.IsCancellationRequested)
        {
          // Uporabimo lokalno spremenljivko 'result'
          Application.Current.Dispatcher.BeginInvoke(() => callback.Invoke(result, xmlDoc));
        }
      }
      catch (Exception) // Lovimo splošno napako
      {
        // Any exception during load or validation is reported as Invalid with a null document,
        // unless the caller already cancelled.
        if (!cts.Token.IsCancellationRequested)
        {
          Application.Current.Dispatcher.BeginInvoke(() =>
          {
            // Kličemo isti callback, vendar pošljemo null in status Invalid
            callback.Invoke(AuthenticationStatus.Invalid, null);
          });
        }
      }
      finally
      {
        CleanupManagedMemory();
      }
    }
  }
  /// <summary>
  /// Each thread gets its own 8192-byte array, created on first use. GetBuffer(minSize) replaces it
  /// with a larger one when needed, so later GetBuffer() calls on that thread return the larger
  /// array. Arrays are not cleared between uses.
  /// </summary>
  static class BufferPool
  {
    private const int DefaultBufferSize = 8192;

    // Shranimo niz v ThreadLocal.
    private static readonly ThreadLocal<byte[]> ThreadBuffer =
        new ThreadLocal<byte[]>(() => new byte[DefaultBufferSize]);

    // Metoda za pridobitev začetnega bufferja (8KB)
    public static byte[] GetBuffer()
    {
      return ThreadBuffer.Value;
    }

    // Metoda za pridobitev večjega bufferja, če je to potrebno
    // Vrne trenutni buffer, če je v tej niti zadosti velik, drugače nadomesti in vzame novega
    public static byte[] GetBuffer(int minSize)
    {
      // With a current 8192-byte buffer, minSize 16384 stores and returns a new 16384-byte array,
      // while minSize 4096 returns the existing 8192-byte one.
      byte[] buffer = ThreadBuffer.Value;
      if (buffer.Length < minSize)
      {
        buffer = new byte[minSize];
        ThreadBuffer.Value = buffer;
      }
      return buffer;
    }
  }
}
