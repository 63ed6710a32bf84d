/*
 * Declares the abstract base for authentication method tables, an IndexConfig marked with
 * IEditableTable, and the V02 row that derives from it. A row holds a name and up to three
 * authentication methods in priority order. Each value is kept in the inherited property store
 * through ReadProperty and WriteProperty, and attributes make each later method depend on the
 * earlier ones.
 */
using System;

using IXNEREN.Share;


namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    ///<summary>authentication method pair list 設定クラス</summary>
    public abstract class AuthenticationsTableBaseConfig : IndexConfig, IEditableTable
    {
    }

    //-----------------------------------------------------------------------------
    ///<summary>認証テーブル設定クラス</summary>
    public class AuthenticationsTableV02Config : AuthenticationsTableBaseConfig
    {
        /// <summary>method pair list 名称</summary>
        [ValueReadOnly(nameof(Name), false)]
        public String Name
        {
            get { return (String)ReadProperty(() => Name); }
            set { WriteProperty(() => Name, value); }
        }

        /// <summary>第一優先の authentication 方式</summary>
        public AaaAuthenticationMethods Method1
        {
            // The cast unboxes, so the stored value must be an AaaAuthenticationMethods, or the
            // getter throws.
            get { return (AaaAuthenticationMethods)ReadProperty(() => Method1); }
            set { WriteProperty(() => Method1, value); }
        }

        /// <summary>第二優先の authentication 方式</summary>
        [ConditionalPropertyEnablement(nameof(Method1), AaaAuthenticationMethods.Permit, AaaAuthenticationMethods.Deny, AaaAuthenticationMethods.Unsupported, AaaAuthenticationMethods.Local, InvertConditionResult = true)]
        public AaaAuthenticationMethods Method2
        {
            // Unlike the accounting and authorization tables, Local is in the list along with
            // Permit, Deny and Unsupported. With the inverted condition, Method2 is enabled only
            // when Method1 is none of these four; for example, Method1 = Local turns it off.
            get { return (AaaAuthenticationMethods)ReadProperty(() => Method2); }
            set { WriteProperty(() => Method2, value); }
        }

        /// <summary>第三優先の authentication 方式</summary>
        [ConditionalPropertyEnablement(nameof(Method1), AaaAuthenticationMethods.Permit, AaaAuthenticationMethods.Deny, AaaAuthenticationMethods.Unsupported, AaaAuthenticationMethods.Local, InvertConditionResult = true)]
        [ConditionalPropertyEnablement(nameof(Method2), AaaAuthenticationMethods.Permit, AaaAuthenticationMethods.Deny, AaaAuthenticationMethods.Unsupported, AaaAuthenticationMethods.Local, InvertConditionResult = true)]
        public AaaAuthenticationMethods Method3
        {
            // Method3 repeats the four-value inverted check against both Method1 and Method2, so
            // both of them must be some other method for it to be enabled.
            get { return (AaaAuthenticationMethods)ReadProperty(() => Method3); }
            set { WriteProperty(() => Method3, value); }
        }

    }

    //-----------------------------------------------------------------------------
}
