/*
 * Firmware files are built in code as FwFile objects, serialized to XML and saved into a temporary
 * directory, where FwParserHandler finds them and parses each into a typed firmware object by its
 * kind, products and version. The version tests run the list sort helper and the comparers over
 * firmwares whose file names are their version strings. One file has its ImageData encrypted with
 * EncryptedXml to show that listing needs only the header. Signature checking reaches the
 * non-public validator through reflection, with a self-signed BouncyCastle certificate for the
 * signed case. Each file test owns its directory and deletes it recursively in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;
using DeviceGenerator;
using DeviceGenerator.DeviceGenerator.Enums;
using IXNEREN.Share;
using IXNEREN.Simuland4.FirmwareCheck;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace Simuland4.Tests
{
    public class FirmwareTests
    {
        /// <summary>
        /// Builds the smallest record the parser accepts: file and header version 1, the given
        /// devices, and one three-byte main program at page 0. A null fullVersion makes a file the
        /// parser skips, and ContentType is stored as an int that the main firmware reports back as
        /// FwContentType.Avr.
        /// </summary>
        static FwFile Firmware(string fullVersion, FwType type, TargetCPU cpu, params FwDevice[] devices)
        {
            return new FwFile
            {
                FwFileVersion = 1,
                FwHeader = new FwHeader
                {
                    FwHeaderVersion = 1,
                    CreationDate = new DateTime(2024, 1, 2),
                    FwData = new FwData { FullVersion = fullVersion, FwType = type, TargetCPU = cpu, ContentType = (int)FwContentType.Avr },
                    FwDevices = devices
                },
                FwImageData = new FwImageData { FwPrograms = new FwPrograms { FwProgramsMain = new[] { new FwProgramMain { Page = 0, Data = new byte[] { 1, 2, 3 } } } } }
            };
        }

        static XmlDocument ToXml(FwFile fw)
        {
            var doc = new XmlDocument();
            // Writing through the navigator's AppendChild writer puts the XML straight into the
            // document, so callers can encrypt or sign nodes before saving; the using closes the
            // writer before the document is returned.
            using (var w = doc.CreateNavigator().AppendChild())
                new XmlSerializer(typeof(FwFile)).Serialize(w, fw);
            return doc;
        }

        static string Write(string dir, string name, FwFile fw)
        {
            var path = Path.Combine(dir, name);
            ToXml(fw).Save(path);
            return path;
        }

        static string TempDir()
        {
            // A GUID in "N" form gives each test its own directory, so tests running in parallel
            // share no files.
            var dir = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void FirmwareFilesParseIntoTheirKindProductsAndVersion()
        {
            var dir = TempDir();
            try
            {
                // Three files go into a subdirectory, so the count below also shows that the
                // search descends into it.
                var sub = Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName;
                Write(dir, "main.xml", Firmware("2.42.23", FwType.CpuModule, TargetCPU.Main, new FwDevice { ProductName = "200M-2.1.0" }));
                var app = Firmware("70.3RC1", FwType.Application, TargetCPU.Main, new FwDevice { ProductName = "OBRETO-DELTA-1" });
                app.FwHeader.FwData.AppType = AppType.Eza;
                Write(dir, "app.xml", app);
                Write(sub, "poe.xml", Firmware("1.5", FwType.MPoE, TargetCPU.PoE, new FwDevice { ProductName = "200M-2.1.0" }));
                var mise = Firmware("4.5.6.78", FwType.CpuModule, TargetCPU.Main, new FwDevice { ProductName = "200M-2.1.0" });
                // The added MISE program is what makes this CpuModule file parse as FwIxnerenMise
                // rather than FwIxnerenMain.
                mise.FwImageData.FwPrograms.FwProgramsMise = new[] { new FwProgramMise { Page = 1, Data = "S00600004844521B" } };
                Write(sub, "mise.xml", mise);
                Write(sub, "mios.xml", Firmware("3.1", FwType.ZaltanorMios, TargetCPU.Main, new FwDevice { ProductName = "ZALTANOR-TH1", ProductMiosID = 32 }));
                Write(dir, "noversion.xml", Firmware(null, FwType.CpuModule, TargetCPU.Main, new FwDevice { ProductName = "200M-2.1.0" }));
                File.WriteAllText(Path.Combine(dir, "readme.txt"), "not a firmware");

                var handler = new FwParserHandler();
                var files = handler.GetFilesFromPath(dir).ToList();
                // The seven paths are main, app, noversion and readme.txt at the top plus poe,
                // mise and mios in sub, so the search lists files of any extension and leaves the
                // filtering to parsing.
                Assert.Equal(7, files.Count);
                // A file listed twice is parsed once; the text file and the file without a version are left out.
                var fws = handler.ParseFiles(files.Concat(files)).ToDictionary(f => f.File.Name);
                // The keys are sorted because parse order is not fixed; five remain of the
                // fourteen paths given.
                Assert.Equal(new[] { "app.xml", "main.xml", "mios.xml", "mise.xml", "poe.xml" }, fws.Keys.OrderBy(k => k));

                var main = Assert.IsType<FwIxnerenMain>(fws["main.xml"]);
                Assert.Equal("2.42.23", main.Version.ToString());
                Assert.False(main.Version.IsRCVersion);
                Assert.Equal(ProductIxneren.Device200M210, Assert.Single(main.IxnerenProducts));
                Assert.Equal(FwContentType.Avr, main.FwContentType);

                // Application firmware goes only to the products of the upgrade name that run its application.
                var appFw = Assert.IsType<FwIxnerenApp>(fws["app.xml"]);
                // The RC suffix is dropped from the shown version and reported by IsRCVersion
                // instead.
                Assert.Equal("70.3", appFw.Version.ToString());
                Assert.True(appFw.Version.IsRCVersion);
                Assert.Equal("Eza", appFw.Application);
                Assert.Equal(ProductIxneren.DeviceObretoDelta1Eza, Assert.Single(appFw.IxnerenProducts));

                Assert.IsType<FwIxnerenPoE>(fws["poe.xml"]);
                Assert.Equal("4.5.6.78", Assert.IsType<FwIxnerenMise>(fws["mise.xml"]).Version.ToString());
                Assert.Equal(ProductMios.ZaltanorTH1, Assert.Single(Assert.IsType<FwMiosMain>(fws["mios.xml"]).MiosProducts));

                // ParseFile returns null for a file that is not firmware and for one that does not
                // exist, and a missing directory gives an empty list.
                Assert.Null(handler.ParseFile(new FileInfo(Path.Combine(dir, "readme.txt")), false));
                Assert.Null(handler.ParseFile(new FileInfo(Path.Combine(dir, "missing.xml")), false));
                Assert.Empty(handler.GetFilesFromPath(Path.Combine(dir, "missing")));
            }
            finally
            {
                // The recursive delete also removes sub and its files when an assertion has
                // failed.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FirmwareVersionsCompareNumeralByNumeral()
        {
            // The version string doubles as the file name, so the sorted order can be read back
            // through File.Name; the empty product list is enough because only versions are
            // compared.
            FwBase Fw(string v) => new FwIxnerenMain(new FileInfo(v), new FwVersion(v), new List<ProductIxneren>(), FwContentType.Avr, FwType.CpuModule, TargetCPU.Main);

            var list = new List<FwBase> { Fw("69.0RC1"), Fw("68.9.9"), Fw("69"), Fw("69.0.1"), Fw("70.0RC2") };
            FwContainerGenerationHelper.SortFwsListByVersion(list);
            // Newest first; a release candidate comes below the release of the same numerals, a missing numeral counts as 0.
            Assert.Equal(new[] { "70.0RC2", "69.0.1", "69", "69.0RC1", "68.9.9" }, list.Select(f => f.File.Name));
            // "1.2" and "1.2.0" are equal because the missing third numeral counts as 0.
            Assert.Equal(0, FwVersionComparer.Default.Compare(Fw("1.2"), Fw("1.2.0")));

            var cmp = FwVersionPositionalComparer.Default;
            // Under IXNEREN_4 the major comparison ignores the numeral after the first here: 69.5
            // and 69.0 are equal, and 68.99 is lower.
            Assert.Equal(0, cmp.CompareMajorVersion(new FwVersion("69.5"), new FwVersion("69.0"), E_Projects.IXNEREN_4));
            Assert.Equal(-1, cmp.CompareMajorVersion(new FwVersion("68.99"), new FwVersion("69.0"), E_Projects.IXNEREN_4));
            // 1.10 is above 1.9, so numerals compare as numbers, not as text.
            Assert.Equal(1, cmp.CompareBuildVersion(new FwVersion("1.10"), new FwVersion("1.9")));
            Assert.Equal(-1, cmp.CompareImageVersion(new FwVersion("1.2"), new FwVersion("1.2.1")));
        }

        // A firmware file whose ImageData is encrypted (the upgrade window decrypts it later, in
        // VM_UpgradeSearch.DecryptData, a WPF view model that cannot run here) is listed from its
        // clear header.
        [Fact]
        public void EncryptedFirmwareIsListedFromItsHeader()
        {
            var dir = TempDir();
            try
            {
                var doc = ToXml(Firmware("69.2", FwType.CpuModule, TargetCPU.Main, new FwDevice { ProductName = "200M-2.1.0" }));
                // Only the first ImageData element is encrypted; the header stays as clear XML.
                var imageData = (XmlElement)doc.GetElementsByTagName("ImageData")[0];
                // The random key is thrown away, so nothing can decrypt the image here and parsing
                // has to come from the header; with content false the whole element is encrypted
                // and then replaced.
                using (var aes = new RijndaelManaged())
                {
                    var encrypted = new EncryptedData
                    {
                        Type = EncryptedXml.XmlEncElementUrl,
                        EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url),
                        CipherData = new CipherData(new EncryptedXml().EncryptData(imageData, aes, false))
                    };
                    EncryptedXml.ReplaceElement(imageData, encrypted, false);
                }
                var path = Path.Combine(dir, "encrypted.xml");
                doc.Save(path);

                var fw = Assert.IsType<FwIxnerenMain>(new FwParserHandler().ParseFile(new FileInfo(path), false));
                Assert.Equal("69.2", fw.Version.ToString());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        static AuthenticationStatus Validate(XmlDocument doc)
        {
            // The validator is looked up by name in the assembly of AuthenticationStatus and its
            // static non-public Validate is invoked; renaming either makes the lookup return null
            // and the test fail with a NullReferenceException.
            var validator = typeof(AuthenticationStatus).Assembly.GetType("IXNEREN.Simuland4.FirmwareCheck.FirmwareFileValidator");
            var validate = validator.GetMethod("Validate", BindingFlags.NonPublic | BindingFlags.Static);
            return (AuthenticationStatus)validate.Invoke(null, new object[] { doc });
        }

        // Made with BouncyCastle: Mono has no CertificateRequest.
        static X509Certificate2 SelfSigned(string subject)
        {
            // A 2048-bit RSA pair with issuer equal to subject makes the certificate self-signed;
            // its validity starts a day back, so clock differences do not make it not yet valid.
            var random = new SecureRandom();
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(random, 2048));
            var pair = keys.GenerateKeyPair();
            var name = new X509Name(subject);
            var gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            gen.SetIssuerDN(name);
            gen.SetSubjectDN(name);
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.AddDays(30));
            gen.SetPublicKey(pair.Public);
            var cert = gen.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random));

            // The certificate and key are packed into an in-memory PKCS#12 with password "t" so
            // X509Certificate2 carries the private key, and Exportable lets GetRSAPrivateKey use
            // it for signing.
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("k", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(cert) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "t".ToCharArray(), random);
                return new X509Certificate2(pfx.ToArray(), "t", X509KeyStorageFlags.Exportable);
            }
        }

        static void Sign(XmlDocument doc, X509Certificate2 cert)
        {
            var signed = new SignedXml(doc) { SigningKey = cert.GetRSAPrivateKey() };
            // The empty reference covers the whole document, and the enveloped transform leaves
            // the Signature element out of the digest, which is needed because it is added to the
            // document it signs.
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.KeyInfo = new KeyInfo();
            // The certificate is embedded in KeyInfo so the validator can build its chain from the
            // file alone.
            signed.KeyInfo.AddClause(new KeyInfoX509Data(cert));
            signed.ComputeSignature();
            // ImportNode copies the signature element into this document before it is appended to
            // the root.
            doc.DocumentElement.AppendChild(doc.ImportNode(signed.GetXml(), true));
        }

        [Fact]
        public void FirmwareXmlWithoutTheMakersSignatureChainIsRefused()
        {
            var fw = Firmware("2.42.23", FwType.CpuModule, TargetCPU.Main, new FwDevice { ProductName = "200M-2.1.0" });
            // A file with no signature at all is Invalid.
            Assert.Equal(AuthenticationStatus.Invalid, Validate(ToXml(fw)));

            // Signed by a throwaway certificate of the expected name: the chain does not reach the
            // maker's certificate.
            var doc = ToXml(fw);
            Sign(doc, SelfSigned("CN=fw.firmware.example"));
            Assert.Equal(AuthenticationStatus.Invalid, Validate(doc));
        }
    }
}
