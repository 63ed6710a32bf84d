/*
 * Holds one user's SNMPv3 credentials for binding: name, access level, authentication and privacy
 * passwords with their chosen protocols, and arrays of the protocols offered for each choice.
 * Every setter stores the value and raises a change notification under the property's own name,
 * except AccessLevel.
 */
using System;
using IXNEREN.Share;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Controls;

public class USM_user : C_NotifyPropertyChanged
{
    public string Username
    {
        get { return _username; }
        set
        {
            _username = value;
            DoPropertyChanged(nameof(Username));
        }
    }

    public AccessLevelIxnerenDevice AccessLevel
    {
        get { return _accessLevel; }
        // Unlike the other properties, this raises no change notification, so a bound view does
        // not refresh when AccessLevel changes after binding.
        set { _accessLevel = value; }
    }

    public string AuthPass
    {
        get { return _authPass; }
        set
        {
            _authPass = value;
            DoPropertyChanged(nameof(AuthPass));
        }
    }

    public Snmp3AuthProtocols SelectedAuthProto
    {
        get { return _selectedAuthProto; }
        set
        {
            _selectedAuthProto = value;
            DoPropertyChanged(nameof(SelectedAuthProto));
        }
    }

    /// <summary>
    /// Typed as a plain Array, so any array can be assigned; nothing here checks that
    /// SelectedAuthProto is one of its elements.
    /// </summary>
    public Array SupportedAuthProto
    {
        get { return _supportedAuthProto; }
        set
        {
            _supportedAuthProto = value;
            DoPropertyChanged(nameof(SupportedAuthProto));
        }
    }

    public string PrivPass
    {
        get { return _privPass; }
        set
        {
            _privPass = value;
            DoPropertyChanged(nameof(PrivPass));
        }
    }

    public Snmp3PrivProtocols SelectedPrivProto
    {
        get { return _selectedPrivProto; }
        set
        {
            _selectedPrivProto = value;
            DoPropertyChanged(nameof(SelectedPrivProto));
        }
    }

    public Array SupportedPrivProto
    {
        get { return _supportedPrivProto; }
        set
        {
            _supportedPrivProto = value;
            DoPropertyChanged(nameof(SupportedPrivProto));
        }
    }

    #region Internals

    private string _username;
    private AccessLevelIxnerenDevice _accessLevel;
    private string _authPass;
    private Snmp3AuthProtocols _selectedAuthProto;
    private Array _supportedAuthProto;
    private string _privPass;
    private Snmp3PrivProtocols _selectedPrivProto;
    private Array _supportedPrivProto;

    #endregion
}
