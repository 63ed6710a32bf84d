/*
 * Holds certificate metadata and raw certificate bytes read from XML whose root element is
 * X509Certificate in no namespace. Deserialize rebuilds an instance from the bytes of such a
 * document, and GetChecksum hashes a certificate into a lowercase hex string.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace IXNEREN.Simuland4.UpdateCertificate
{
	[XmlRoot("X509Certificate", Namespace = "")]
	public class X509CertFile
	{
		[XmlElement("Issuer")]
		public string Issuer { get; set; }

		[XmlElement("Subject")]
		public string Subject { get; set; }

		[XmlElement("ExpirationDate")]
		public string ExpirationDate { get; set; }

		[XmlElement("ClrURI")]
		public string CLRUri { get; set; }

		[XmlElement("X509DataChecksum")]
		public string X509DataChecksum { get; set; }

		[XmlElement("Thumbprint")]
		public string Thumbprint { get; set; }

		/// <summary>
		/// XmlSerializer reads and writes a byte[] element as base64 text.
		/// </summary>
		[XmlElement("X509Data")]
		public byte[] X509Data { get; set; }

		public static X509CertFile Deserialize(byte[] data)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(X509CertFile));

			// StreamReader takes the encoding from a byte order mark, or UTF-8 without one;
			// malformed XML makes Deserialize throw InvalidOperationException.
			using (StreamReader reader = new StreamReader(new MemoryStream(data)))
			{
				return (X509CertFile)serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Získá kontrolní součet z certifikátu
		/// </summary>
		public static string GetChecksum(X509Certificate2 certificate)
		{
			// The SHA-256 is taken over the UTF-8 bytes of the base64 text of the raw data, not
			// over the raw bytes. The result is 64 lowercase hex characters, because the dashes
			// from BitConverter are removed.
			string base64Encoded = Convert.ToBase64String(certificate.RawData);
			byte[] data = Encoding.UTF8.GetBytes(base64Encoded);
			return BitConverter.ToString(SHA256.Create().ComputeHash(data)).Replace("-", "").ToLower();

		}
	}
}
