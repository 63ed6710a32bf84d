/*
 * Builds and reads version 3 messages under the user-based security model. encode lays out the
 * scoped PDU, encrypts it when privacy is on, and writes the USM parameters with a zero-filled
 * digest placeholder. Only after wrapping everything does it compute the digest over the finished
 * message and copy it into the placeholder. decode walks the same layout, checks the digest over a
 * copy with that field cleared, decrypts if flagged, and parses the scoped PDU. The protocol and
 * key fields must be set before either call.
 */
using System;
using System.Linq;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// SNMP version 3 message with the user-based security model:
/// SEQUENCE { version, SEQUENCE { msgID, msgMaxSize, msgFlags, securityModel },
/// OCTET STRING (SEQUENCE { engine id, boots, time, user, auth params, priv params }),
/// scoped PDU or its encryption }.
/// </summary>
public class SnmpV3Packet : SnmpPacket
{
    private const byte FlagAuth = 1, FlagPriv = 2, FlagReportable = 4;
    private const int SecurityModelUsm = 3;

    internal SnmpV3Packet() : base(SnmpVersion.Ver3)
    {
    }

    internal int MessageId;
    internal int MaxMessageSize = 65507;
    /// <summary>msgFlags as sent or received.</summary>
    internal byte Flags = FlagReportable;
    internal byte[] EngineId = new byte[0];
    internal int EngineBoots;
    internal int EngineTime;
    internal byte[] UserName = new byte[0];
    internal byte[] ContextEngineId = new byte[0];
    internal byte[] ContextName = new byte[0];
    /// <summary>Protocols and localized keys used to encode, and to check and decrypt on decode.</summary>
    internal AuthenticationDigests Authentication;
    internal byte[] AuthenticationKey;
    internal PrivacyProtocols Privacy;
    internal byte[] PrivacyKey;

    /// <summary>
    /// Security level of the flags: 0 none, 1 authentication, 3 authentication and privacy.
    /// </summary>
    internal int SecurityLevel => Flags & (FlagAuth | FlagPriv);

    internal override byte[] encode()
    {
        bool auth = Authentication != AuthenticationDigests.None;
        bool priv = auth && Privacy != PrivacyProtocols.None;
        // Only the reportable bit survives from the current Flags; the auth and priv bits are
        // recomputed from the configured protocols, so privacy is never flagged without
        // authentication. For example, Authentication set, Privacy None and Flags 7 give 5.
        Flags = (byte)((Flags & FlagReportable) | (auth ? FlagAuth : 0) | (priv ? FlagPriv : 0));

        var scoped = new MutableByte();
        EncodeScopedPdu(scoped);
        byte[] privacyParameters = new byte[0];
        var data = new MutableByte();
        // The encrypted scoped PDU is sent as an OCTET STRING. Encrypt returns, through its out
        // parameter, the privacy parameters written into the USM block below.
        if (priv)
            new OctetString(Usm.Encrypt(Privacy, PrivacyKey, EngineBoots, EngineTime, scoped.Value, out privacyParameters)).encode(data);
        else
            data = scoped;

        var usm = new MutableByte();
        new OctetString(EngineId).encode(usm);
        new Integer32(EngineBoots).encode(usm);
        new Integer32(EngineTime).encode(usm);
        new OctetString(UserName).encode(usm);
        // Zero bytes of the digest's length reserve the space now, so writing the real digest
        // later changes no length fields.
        new OctetString(new byte[auth ? Usm.DigestLength(Authentication) : 0]).encode(usm);
        new OctetString(privacyParameters).encode(usm);
        var security = new MutableByte();
        // The USM sequence is itself wrapped in an OCTET STRING when it is appended to the
        // content.
        AsnType.BuildElement(security, (byte)SMIDataTypeCode.Sequence, usm.Value);

        var header = new MutableByte();
        new Integer32(MessageId).encode(header);
        new Integer32(MaxMessageSize).encode(header);
        new OctetString(new[] { Flags }).encode(header);
        new Integer32(SecurityModelUsm).encode(header);
        var content = new MutableByte();
        AsnType.BuildElement(content, (byte)SMIDataTypeCode.Sequence, header.Value);
        new OctetString(security.Value).encode(content);
        content.Append(data.Value);

        byte[] message = EncodeMessage(content);
        if (auth)
        {
            // This must run on the complete encoding, because the digest covers the whole message
            // including the zeroed placeholder; only length bytes of the digest are copied.
            int offset = AuthenticationOffset(message, out int length);
            Array.Copy(Usm.Digest(Authentication, AuthenticationKey, message), 0, message, offset, length);
        }
        return message;
    }

    private void EncodeScopedPdu(MutableByte buffer)
    {
        var content = new MutableByte();
        new OctetString(ContextEngineId).encode(content);
        new OctetString(ContextName).encode(content);
        Pdu.encode(content);
        AsnType.BuildElement(buffer, (byte)SMIDataTypeCode.Sequence, content.Value);
    }

    /// <summary>
    /// Decodes a message; an authenticated one is checked with AuthenticationKey and an
    /// encrypted one decrypted with PrivacyKey.
    /// </summary>
    internal override void decode(byte[] buffer)
    {
        int offset = DecodeVersion(buffer);
        var number = new Integer32();
        if (AsnType.ParseHeader(buffer, ref offset, out _) != (byte)SMIDataTypeCode.Sequence)
            throw new SnmpException(SnmpException.DecodingError, "Invalid SNMPv3 header");
        offset = number.decode(buffer, offset);
        MessageId = number.Value;
        offset = number.decode(buffer, offset);
        MaxMessageSize = number.Value;
        var octets = new OctetString();
        offset = octets.decode(buffer, offset);
        if (octets.Length != 1)
            throw new SnmpException(SnmpException.DecodingError, "Invalid msgFlags");
        Flags = octets.GetData()[0];
        offset = number.decode(buffer, offset);
        if (number.Value != SecurityModelUsm)
            throw new SnmpException(SnmpException.DecodingError, "Security model " + number.Value + " is not USM");

        // The first header steps into the OCTET STRING and the second into the USM sequence inside
        // it; if the first fails, the second is not evaluated.
        if (AsnType.ParseHeader(buffer, ref offset, out _) != (byte)SMIDataTypeCode.OctetString
            || AsnType.ParseHeader(buffer, ref offset, out _) != (byte)SMIDataTypeCode.Sequence)
            throw new SnmpException(SnmpException.DecodingError, "Invalid USM security parameters");
        offset = octets.decode(buffer, offset);
        EngineId = octets.GetData();
        offset = number.decode(buffer, offset);
        EngineBoots = number.Value;
        offset = number.decode(buffer, offset);
        EngineTime = number.Value;
        offset = octets.decode(buffer, offset);
        UserName = octets.GetData();
        // The received digest is skipped here and read later at the offset AuthenticationOffset
        // computes.
        offset = AsnType.Skip(buffer, offset);
        offset = octets.decode(buffer, offset);
        byte[] privacyParameters = octets.GetData();

        if ((Flags & FlagAuth) != 0)
        {
            // The check uses the protocol and key already set on this packet, so a caller must
            // configure them before decode.
            if (Authentication == AuthenticationDigests.None || AuthenticationKey == null)
                throw new SnmpException(SnmpException.AuthenticationFailed, "Authenticated message without an authentication key");
            int authOffset = AuthenticationOffset(buffer, out int length);
            byte[] received = buffer.Skip(authOffset).Take(length).ToArray();
            // The digest is recomputed over a copy with the digest field cleared, matching how
            // encode computed it over the zero-filled placeholder; the received buffer itself is
            // left unchanged.
            byte[] zeroed = (byte[])buffer.Clone();
            Array.Clear(zeroed, authOffset, length);
            if (!Usm.Digest(Authentication, AuthenticationKey, zeroed).SequenceEqual(received))
                throw new SnmpException(SnmpException.AuthenticationFailed, "Message digest does not match");
        }

        byte[] scoped = buffer;
        if ((Flags & FlagPriv) != 0)
        {
            if (Privacy == PrivacyProtocols.None || PrivacyKey == null)
                throw new SnmpException(SnmpException.DecryptionFailed, "Encrypted message without a privacy key");
            // The encrypted scoped PDU follows the USM block. offset is reset because the
            // decrypted bytes are a new array whose scoped PDU starts at 0.
            offset = octets.decode(buffer, offset);
            scoped = Usm.Decrypt(Privacy, PrivacyKey, EngineBoots, EngineTime, privacyParameters, octets.GetData());
            offset = 0;
        }
        // When the payload was encrypted, a wrong header is reported as a decryption failure
        // rather than a decoding error.
        if (AsnType.ParseHeader(scoped, ref offset, out _) != (byte)SMIDataTypeCode.Sequence)
            throw new SnmpException((Flags & FlagPriv) != 0 ? SnmpException.DecryptionFailed : SnmpException.DecodingError, "Invalid scoped PDU");
        offset = octets.decode(scoped, offset);
        ContextEngineId = octets.GetData();
        offset = octets.decode(scoped, offset);
        ContextName = octets.GetData();
        var pdu = new Pdu();
        pdu.decode(scoped, offset);
        Pdu = pdu;
    }

    /// <summary>
    /// Offset and length of msgAuthenticationParameters in an encoded message.
    /// </summary>
    private static int AuthenticationOffset(byte[] message, out int length)
    {
        int offset = 0;
        // Steps into the message sequence, then skips the version and the header data sequence.
        AsnType.ParseHeader(message, ref offset, out _);
        offset = AsnType.Skip(message, offset);
        offset = AsnType.Skip(message, offset);
        // These two calls step into the security-parameters OCTET STRING and the USM sequence
        // inside it.
        AsnType.ParseHeader(message, ref offset, out _);
        AsnType.ParseHeader(message, ref offset, out _);
        // The four skipped fields are engine id, boots, time and user name. This leaves offset at
        // msgAuthenticationParameters, whose content length comes back through length.
        for (int i = 0; i < 4; i++)
            offset = AsnType.Skip(message, offset);
        AsnType.ParseHeader(message, ref offset, out length);
        return offset;
    }
}
