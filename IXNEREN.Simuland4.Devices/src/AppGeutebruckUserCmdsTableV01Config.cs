/*
 * Holds one row of the Geutebruck user command table: a user input string of up to 64 characters.
 * The row is labelled through ILabel_AppGeutebruckUserCmd on its base class and keeps its hidden
 * name and index from AppGeutebruckTableBaseConfig.
 */
using IXNEREN.Share;
using System;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    /// <summary>user command table設定クラス</summary>
    public class AppGeutebruckUserCmdsTableV01Config : AppGeutebruckUserCmdsTableBaseConfig
    {
        /// <summary>ユーザーの入力文字列</summary>
        [TextValueControlMaxLength(64)]
        public String Command
        {
            get { return (String)ReadProperty(() => Command); }
            set { WriteProperty(() => Command, value); }
        }
    }

    //-----------------------------------------------------------------------------
}
