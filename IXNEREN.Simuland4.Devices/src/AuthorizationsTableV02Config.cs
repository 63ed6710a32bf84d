/*
 * Declares the abstract base for authorization method tables, an IndexConfig marked with
 * IEditableTable, and the V02 row that derives from it. A row holds a name and up to three
 * authorization methods in priority order, stored through ReadProperty and WriteProperty.
 * Attributes tie each later method to the choices before it.
 */
using System;

using IXNEREN.Share;


namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    ///<summary>authorization method pair list 設定クラス</summary>
    public abstract class AuthorizationsTableBaseConfig : IndexConfig, IEditableTable
    {
    }

    //-----------------------------------------------------------------------------
    ///<summary>認可テーブル設定クラス</summary>
    public class AuthorizationsTableV02Config : AuthorizationsTableBaseConfig
    {
        /// <summary>method pair list 名称</summary>
        [ValueReadOnly(nameof(Name), false)]
        public String Name
        {
            get { return (String)ReadProperty(() => Name); }
            set { WriteProperty(() => Name, value); }
        }

        /// <summary>第一優先の authorization 方式</summary>
        public AaaAuthorizationMethods Method1
        {
            // The cast unboxes, so the stored value must be an AaaAuthorizationMethods value.
            get { return (AaaAuthorizationMethods)ReadProperty(() => Method1); }
            set { WriteProperty(() => Method1, value); }
        }

        /// <summary>第二優先の authorization 方式</summary>
        [ConditionalPropertyEnablement(nameof(Method1), AaaAuthorizationMethods.Permit, AaaAuthorizationMethods.Deny, AaaAuthorizationMethods.Unsupported, InvertConditionResult = true)]
        public AaaAuthorizationMethods Method2
        {
            // The attribute checks Method1 against Permit, Deny and Unsupported with the result
            // inverted, so Method2 is enabled only while Method1 is another method; for example,
            // Method1 = Permit turns it off.
            get { return (AaaAuthorizationMethods)ReadProperty(() => Method2); }
            set { WriteProperty(() => Method2, value); }
        }

        /// <summary>第三優先の authorization 方式</summary>
        [ConditionalPropertyEnablement(nameof(Method1), AaaAuthorizationMethods.Permit, AaaAuthorizationMethods.Deny, AaaAuthorizationMethods.Unsupported, InvertConditionResult = true)]
        [ConditionalPropertyEnablement(nameof(Method2), AaaAuthorizationMethods.Permit, AaaAuthorizationMethods.Deny, AaaAuthorizationMethods.Unsupported, InvertConditionResult = true)]
        public AaaAuthorizationMethods Method3
        {
            // Method3 applies the same inverted check to Method1 and Method2 together, so it is
            // enabled only when neither of them is Permit, Deny or Unsupported.
            get { return (AaaAuthorizationMethods)ReadProperty(() => Method3); }
            set { WriteProperty(() => Method3, value); }
        }

    }

    //-----------------------------------------------------------------------------
}
