using System;
using System.Linq;
using System.Text;

namespace IXNEREN.Simuland4.SnmpSharpNet;

/// <summary>
/// Version 3 parameters: the agent's engine (id, boots and time, filled in by
/// UdpTarget.Discovery) and the user with its protocols and passwords.
/// </summary>
public class SecureAgentParameters : IAgentParameters
{
    private byte[] _engineId = new byte[0];
    private int _engineBoots;
    private int _engineTime;
    private DateTime _engineTimeSet = DateTime.UtcNow;
    private string _securityName = "";
    private AuthenticationDigests _authentication;
    private string _authenticationSecret = "";
    private PrivacyProtocols _privacy;
    private string _privacySecret = "";
    private byte[] _authenticationKey;
    private byte[] _privacyKey;

    public SnmpVersion Version => SnmpVersion.Ver3;

    /// <summary>
    /// Requests without authentication or privacy as user securityName.
    /// </summary>
    public void noAuthNoPriv(string securityName)
    {
        authPriv(securityName, AuthenticationDigests.None, "", PrivacyProtocols.None, "");
    }

    /// <summary>
    /// Requests as user securityName, authenticated with authDigest (None for no authentication)
    /// and encrypted with privProtocol (None for no privacy). The engine found by discovery is
    /// kept.
    /// </summary>
    public void authPriv(string securityName, AuthenticationDigests authDigest, string authSecret, PrivacyProtocols privProtocol, string privSecret)
    {
        _securityName = securityName ?? "";
        _authentication = authDigest;
        _authenticationSecret = authSecret ?? "";
        _privacy = privProtocol;
        _privacySecret = privSecret ?? "";
        _authenticationKey = null;
        _privacyKey = null;
    }

    /// <summary>
    /// Computes the keys localized to the discovered engine now rather than on the first
    /// request.
    /// </summary>
    public void BuildCachedSecurityKeys()
    {
        _authenticationKey = _authentication == AuthenticationDigests.None ? null
            : Usm.PasswordToKey(_authentication, Encoding.UTF8.GetBytes(_authenticationSecret), _engineId);
        _privacyKey = _authentication == AuthenticationDigests.None || _privacy == PrivacyProtocols.None ? null
            : Usm.PrivacyKey(_authentication, _privacy, Encoding.UTF8.GetBytes(_privacySecret), _engineId);
    }

    /// <summary>
    /// The engine is known and every protocol chosen has its password; privacy needs
    /// authentication.
    /// </summary>
    public bool Valid()
    {
        if (_engineId.Length == 0)
            return false;
        if (_authentication == AuthenticationDigests.None)
            return _privacy == PrivacyProtocols.None;
        return _authenticationSecret.Length > 0 && (_privacy == PrivacyProtocols.None || _privacySecret.Length > 0);
    }

    /// <summary>
    /// Puts the engine, its current time, the user, the protocols and the keys into a
    /// SnmpV3Packet.
    /// </summary>
    public void InitializePacket(SnmpPacket packet)
    {
        var v3 = (SnmpV3Packet)packet;
        if (_authentication != AuthenticationDigests.None && (_authenticationKey == null || (_privacy != PrivacyProtocols.None && _privacyKey == null)))
            BuildCachedSecurityKeys();
        v3.EngineId = _engineId;
        v3.ContextEngineId = _engineId;
        v3.EngineBoots = _engineBoots;
        v3.EngineTime = _engineTime + (int)(DateTime.UtcNow - _engineTimeSet).TotalSeconds;
        v3.UserName = Encoding.UTF8.GetBytes(_securityName);
        v3.Authentication = _authentication;
        v3.AuthenticationKey = _authenticationKey;
        v3.Privacy = _authentication == AuthenticationDigests.None ? PrivacyProtocols.None : _privacy;
        v3.PrivacyKey = _privacyKey;
    }

    public object Clone()
    {
        return MemberwiseClone();
    }

    /// <summary>
    /// Takes the engine reported by the agent; keys of another engine are dropped.
    /// </summary>
    internal void SetEngine(byte[] engineId, int boots, int time)
    {
        if (!engineId.SequenceEqual(_engineId))
        {
            _authenticationKey = null;
            _privacyKey = null;
        }
        _engineId = engineId;
        _engineBoots = boots;
        _engineTime = time;
        _engineTimeSet = DateTime.UtcNow;
    }
}
