/*
 * Holds one row of the accounting method pair list: a name plus up to three accounting methods in
 * priority order. Each property keeps its value in the property store of
 * AccountingsTableBaseConfig, reached through ReadProperty and WriteProperty with a lambda that
 * names the property itself. The attributes on Method2 and Method3 make each later method depend
 * on the choices before it.
 */
using System;

using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{
    //-----------------------------------------------------------------------------
    ///<summary>accounting method pair list 設定クラス</summary>
    public class AccountingsTableV02Config : AccountingsTableBaseConfig
    {
        /// <summary>method pair list 名称</summary>
        [ValueReadOnly(nameof(Name), false)]
        public String Name
        {
            get { return (String)ReadProperty(() => Name); }
            set { WriteProperty(() => Name, value); }
        }

        /// <summary>第一優先の accounting 方式</summary>
        public AaaAccountingMethods Method1
        {
            // The cast unboxes the stored object, so the store must hold an AaaAccountingMethods
            // value here, or the getter throws.
            get { return (AaaAccountingMethods)ReadProperty(() => Method1); }
            set { WriteProperty(() => Method1, value); }
        }

        /// <summary>第二優先の accounting 方式</summary>
        [ConditionalPropertyEnablement(nameof(Method1), AaaAccountingMethods.Permit, AaaAccountingMethods.Deny, AaaAccountingMethods.Unsupported, InvertConditionResult = true)]
        public AaaAccountingMethods Method2
        {
            // The attribute checks Method1 against Permit, Deny and Unsupported with the result
            // inverted, so Method2 is enabled only while Method1 is some other method; for
            // example, Method1 = Deny turns it off.
            get { return (AaaAccountingMethods)ReadProperty(() => Method2); }
            set { WriteProperty(() => Method2, value); }
        }

        /// <summary>第三優先の accounting 方式</summary>
        [ConditionalPropertyEnablement(nameof(Method1), AaaAccountingMethods.Permit, AaaAccountingMethods.Deny, AaaAccountingMethods.Unsupported, InvertConditionResult = true)]
        [ConditionalPropertyEnablement(nameof(Method2), AaaAccountingMethods.Permit, AaaAccountingMethods.Deny, AaaAccountingMethods.Unsupported, InvertConditionResult = true)]
        public AaaAccountingMethods Method3
        {
            // Method3 applies the same inverted check to both Method1 and Method2, so either of
            // them being Permit, Deny or Unsupported disables it.
            get { return (AaaAccountingMethods)ReadProperty(() => Method3); }
            set { WriteProperty(() => Method3, value); }
        }

    }

    //-----------------------------------------------------------------------------
}
