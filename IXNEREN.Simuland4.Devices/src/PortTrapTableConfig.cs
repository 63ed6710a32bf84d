/*
 * Defines two alternative per-port trap layouts that both derive from PortTrapTableBaseConfig and
 * share nothing else. The first pairs one flag each for ingress and egress rate with a limit in
 * bytes per second. The second, V50, splits each rate flag into separate over-limit and
 * under-limit flags and keeps the same limit fields. Because V50 does not inherit from the first
 * class, code holding one type cannot treat it as the other.
 */
using System;
using System.Security.Policy;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// ポートトラップテーブルコンフィグ
    /// </summary>
    public class PortTrapTableConfig : PortTrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// Link
        /// </summary>
        public bool Link
        {
            get { return (bool)ReadProperty(() => Link); }
            set { WriteProperty(() => Link, value); }
        }

        /// <summary>
        /// IngressRate（入りパケット）
        /// </summary>
        public bool TotalIngress
        {
            get { return (bool)ReadProperty(() => TotalIngress); }
            set { WriteProperty(() => TotalIngress, value); }
        }

        /// <summary>
        /// IngressRateのリミット値
        /// 単位：Byte/秒
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(125000000)]
        [ValueIncValue(125000)]
        public int TotalIngressLimit
        {
            // The range of 0 to 125,000,000 bytes per second in steps of 125,000 gives 1000 steps.
            // Multiplied by 8, one step is 1 Mbit/s and the top is 1 Gbit/s, so 250 steps is
            // 31,250,000 bytes per second.
            get { return (int)ReadProperty(() => TotalIngressLimit); }
            set { WriteProperty(() => TotalIngressLimit, value); }
        }

        /// <summary>
        /// EgressRate値（出パケット）
        /// </summary>
        public bool TotalEgress
        {
            get { return (bool)ReadProperty(() => TotalEgress); }
            set { WriteProperty(() => TotalEgress, value); }
        }

        /// <summary>
        /// EgressRate値のリミット値
        /// 単位：Byte/秒
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(125000000)]
        [ValueIncValue(125000)]
        public int TotalEgressLimit
        {
            // The egress limit uses the same range and step as the ingress limit, and the maximum
            // stays well inside int, which tops out at 2,147,483,647.
            get { return (int)ReadProperty(() => TotalEgressLimit); }
            set { WriteProperty(() => TotalEgressLimit, value); }
        }

        #endregion
    }


    /// <summary>
    /// ポートトラップテーブルコンフィグ
    /// </summary>
    public class PortTrapTableConfigV50 : PortTrapTableBaseConfig
    {
        #region プロパティ

        /// <summary>
        /// Link
        /// </summary>
        public bool Link
        {
            get { return (bool)ReadProperty(() => Link); }
            set { WriteProperty(() => Link, value); }
        }

        /// <summary>
        /// IngressRate値（リミット値を超えるとき）（入りパケット）
        /// </summary>
        public bool TotalIngressOverLimit
        {
            // Rising above the limit and dropping back below it are chosen separately, so a port
            // can raise a trap in one direction only.
            get { return (bool)ReadProperty(() => TotalIngressOverLimit); }
            set { WriteProperty(() => TotalIngressOverLimit, value); }
        }

        /// <summary>
        /// IngressRate値（リミット値を下回るとき）（入りパケット）
        /// </summary>
        public bool TotalIngressUnderLimit
        {
            get { return (bool)ReadProperty(() => TotalIngressUnderLimit); }
            set { WriteProperty(() => TotalIngressUnderLimit, value); }
        }

        /// <summary>
        /// IngressRateのリミット値
        /// 単位：Byte/秒
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(125000000)]
        [ValueIncValue(125000)]
        public int TotalIngressLimit
        {
            // Both the over-limit and the under-limit ingress flags use this one threshold; it
            // belongs to this class and is not shared with the first layout.
            get { return (int)ReadProperty(() => TotalIngressLimit); }
            set { WriteProperty(() => TotalIngressLimit, value); }
        }

        /// <summary>
        /// EgressRate値（リミット値を超えるとき）（出パケット）
        /// </summary>
        public bool TotalEgressOverLimit
        {
            get { return (bool)ReadProperty(() => TotalEgressOverLimit); }
            set { WriteProperty(() => TotalEgressOverLimit, value); }
        }

        /// <summary>
        /// EgressRate値（リミット値を下回るとき）（出パケット）
        /// </summary>
        public bool TotalEgressUnderLimit
        {
            get { return (bool)ReadProperty(() => TotalEgressUnderLimit); }
            set { WriteProperty(() => TotalEgressUnderLimit, value); }
        }

        /// <summary>
        /// EgressRate値のリミット値
        /// 単位：Byte/秒
        /// </summary>
        [ValueMinValue(0)]
        [ValueMaxValue(125000000)]
        [ValueIncValue(125000)]
        public int TotalEgressLimit
        {
            get { return (int)ReadProperty(() => TotalEgressLimit); }
            set { WriteProperty(() => TotalEgressLimit, value); }
        }

        #endregion
    }
}
