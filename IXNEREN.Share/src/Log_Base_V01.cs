/*
 * Marks entries as format version 1 and adds a numeric log type as a sixth column, found by
 * matching the entry's runtime type against a static registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Share
{

    public abstract class Log_Base_V01 : Log_Base {
        public const int ColIdx_Type = 5;
        private int _LogType = -1;
        public Log_Base_V01()
        { Version = 1; }

        public int LogType {
            get {
                // A value of -1 means not yet resolved. The registered type assignable from this
                // type is used, so subclasses of a registered base such as Log_Backup share its
                // code, and an unregistered type throws.
                if (_LogType < 0) {
                    var thisType = this.GetType();
                    var t = LogTypes.Where(w => w.Value.IsAssignableFrom(thisType)).SingleOrDefault();
                    if (t.Value == null) {
                        throw new NotImplementedException(string.Format("Add {0} to AddLogTypes()", thisType.Name));
                    }
                    _LogType = t.Key;
                }
                return _LogType;
            }
        }//property

        #region LogTypes

        private static Dictionary<int, Type> _LogTypes;
        public static Dictionary<int, Type> LogTypes {
            get {
                if (_LogTypes == null) {
                    // The dictionary is stored before AddLogTypes runs, because AddLogTypes reads
                    // through this getter and would otherwise recurse.
                    _LogTypes = new Dictionary<int, Type>();
                    AddLogTypes();
                }
                return _LogTypes;
            }
        }//property

        private static void AddLogTypes() {
            LogTypes.Add(1001001, typeof(Log_UserCmdExecute));
            LogTypes.Add(1001002, typeof(Log_UserCmdFailed));
            LogTypes.Add(1001003, typeof(Log_UserCmdDone));
            LogTypes.Add(1001004, typeof(Log_UpgradeFw));
            LogTypes.Add(1001005, typeof(Log_Backup));
            LogTypes.Add(1002001, typeof(Log_SystemDeviceAdded));
        }//function

        #endregion

        #region Columns

        protected override string[] GetCols() {
            string[] columns = base.GetCols();
            string[] res = new string[columns.Length + 1];
            columns.CopyTo(res, 0);
            // Index 5 is the first slot past the five base columns.
            res[ColIdx_Type] = String.Format("{0:D}", LogType);
            return res;
        }

        #endregion

    }
}
