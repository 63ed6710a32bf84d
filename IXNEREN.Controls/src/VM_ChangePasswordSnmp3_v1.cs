/*
 * Extends the SNMPv3 login view model with a list of users and the one picked from it; both raise
 * change notifications when replaced.
 */
using System.Collections.ObjectModel;

namespace IXNEREN.Controls;

public class VM_ChangePasswordSnmp3_v1 : VM_LoginSnmp3_v1
{
    public ObservableCollection<USM_user> UserList
    {
        get { return _userList; }
        set
        {
            _userList = value;
            DoPropertyChanged(nameof(UserList));
        }
    }

    public USM_user SelectedUser
    {
        get { return _selectedUser; }
        set
        {
            _selectedUser = value;
            DoPropertyChanged(nameof(SelectedUser));
        }
    }

    #region Internals

    private USM_user _selectedUser;
    /// <summary>
    /// Starts empty rather than null; SelectedUser is not checked against this list.
    /// </summary>
    private ObservableCollection<USM_user> _userList = new ObservableCollection<USM_user>();

    #endregion
}
