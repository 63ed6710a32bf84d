namespace IXNEREN.Devices
{
    using System;
    using System.Collections.Generic;
    using IXNEREN.Share;
    using Simuland4.Devices;
    using DeviceGenerator;
    using Devices_v4;
    using Simuland4.Devices.Resources;
    using System.Xml.Serialization;

    /// <summary>
    /// Constructor for FactoryDevice and all available functions for viewing product/firmware.
    /// </summary>
    public class FactoryDeviceIxneren : C_NotifyPropertyChanged
    {
        
        /// <summary>
        /// Returns true if the device object has the firmware version specified existing.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool isValidDevice(DevFactoryIxneren d)
        {
            // Versions below 1 are rejected. Zero covers a freshly built factory whose Version was
            // never set, provided the default is zero.
            if (d.Version < 1)
            {
                return false;
            }

            // The upper bound is fixed here, not read from the stored configurations. A product
            // therefore counts as valid for 1..59 whether or not a resource exists for that
            // version.
            if (d.Version > 59) // This should increment as new firmware is added
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns every device & firmware for a given enumerated product.
        /// </summary>
        /// <param name="p">Product</param>
        /// <returns></returns>
        public static DevFactoryIxneren[] GetAllVersionsForProduct(ProductIxneren p)
        {
            List<DevFactoryIxneren> l = new List<DevFactoryIxneren>();

            // Brute force defensive coding since we realized we were not going to
            // have a meaningful list of versions available
            DevFactoryIxneren d = null;
            // This tries versions 1 through 254, but isValidDevice caps the accepted range at 59.
            // Each product therefore yields 59 entries, versions 1..59.
            for (int i = 1; i < byte.MaxValue; i++)
            {
                // A new object is created only after the previous one was added to the list.
                // Otherwise every list entry would share one instance and end up with the last
                // Version written.
                if (d == null)
                {
                    d = new DevFactoryIxneren();
                    d.Product = p;
                }
                // A rejected version leaves d in place, and the next pass overwrites its Version.
                // A rejected object is therefore never added to the list.
                d.Version = i;

                if (isValidDevice(d))
                {
                    l.Add( d );
                    d = null;
                } // else d exists, we should try this variant again
            }

            return l.ToArray();
        }


        /// <summary>
        /// Returns All software configurations for all enumerated products across the valid firmware versions
        /// </summary>
        /// <returns></returns>
        public static DevFactoryIxneren[] GetAllDevices()
        {
            List<DevFactoryIxneren> l = new List<DevFactoryIxneren>();
            // Every enum value is visited, including product groups that may have no
            // configurations. The result is products times 59 entries, with no check that any
            // resource exists.
            foreach (ProductIxneren p in typeof(ProductIxneren).GetEnumValues())
            {
                DevFactoryIxneren[] devf = GetAllVersionsForProduct(p);
                l.AddRange(devf);
            }
            return l.ToArray();
        }

        /// <summary>
        /// Returns true if currently uploaded product is a IXNEREN 200 series product.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool Is200M(DevFactoryIxneren d)
        {
            switch(d.Product)
            {
                // Fc, E9 and E11 also belong to other families. These family checks overlap, so
                // callers cannot treat them as exclusive categories.
                case ProductIxneren.Fc:
                case ProductIxneren.e8005:
                case ProductIxneren.e4807_PTP:
                case ProductIxneren.e5157_PTP:
                case ProductIxneren.e8007_PTP:
                case ProductIxneren.e0401:
                case ProductIxneren.e0803:
                case ProductIxneren.e8008:
                case ProductIxneren.E9:
                case ProductIxneren.ek800:
                case ProductIxneren.E11:
                case ProductIxneren.e0401_ptp:
                case ProductIxneren.e0805:
                case ProductIxneren.U123G:
                case ProductIxneren.U456G:
                case ProductIxneren.E123G:
                case ProductIxneren.E456G:
                case ProductIxneren.ek400_mast:
                case ProductIxneren.ek500_mast:
                case ProductIxneren.e0805_ptp:
                    return true;
                // BX200 and PoE200 return the same result as the group above.
                case ProductIxneren.BX200:
                case ProductIxneren.PoE200:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if currently uploaded product is Backbone router.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsBackbone(DevFactoryIxneren d)
        {
            switch(d.Product)
            {
                // CBR is also counted by IsObreto.
                case ProductIxneren.CBR:
                case ProductIxneren.AP_OBRETO:
                case ProductIxneren.AP_PLCLOG:
                case ProductIxneren.AP_INVLOG:
                case ProductIxneren.AP_ENVIR:
                case ProductIxneren.AP_SmartMIB:
                case ProductIxneren.AP_EnvP:
                case ProductIxneren.AP_HUB:
                case ProductIxneren.AP_BSEN3:
                case ProductIxneren.AP_BHUB4:
                case ProductIxneren.AP_MBUS:
                case ProductIxneren.AP_HSREN:
                case ProductIxneren.AP_TANK:
                case ProductIxneren.AP_OPC:
                case ProductIxneren.AP_BRAIN:
                case ProductIxneren.AP_BNOT:
                case ProductIxneren.AP_CONFIG:
                case ProductIxneren.AP_BSEN1:
                case ProductIxneren.AP_BSEN2:
                case ProductIxneren.AP_BHUB1:
                case ProductIxneren.AP_BHUB2:
                case ProductIxneren.AP_BHUB3:
                case ProductIxneren.AP_OBRETO2:
                case ProductIxneren.AP_PLCLOG2:
                case ProductIxneren.AP_INVLOG2:
                case ProductIxneren.AP_ENVIR2:
                case ProductIxneren.AP_SmartMIB2:
                case ProductIxneren.AP_EnvP2:
                case ProductIxneren.AP_HUB2:
                case ProductIxneren.AP_MBUS2:
                case ProductIxneren.AP_HSREN2:
                case ProductIxneren.AP_TANK2:
                case ProductIxneren.AP_OPC2:
                case ProductIxneren.AP_BRAIN2:
                case ProductIxneren.AP_BNOT2:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if currently uploaded product is a IXNEREN SPIN series product.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsEC(DevFactoryIxneren d)
        {
            switch (d.Product)
            {
                // e0803 and e8008 are also counted by Is200M.
                case ProductIxneren.e0803:
                case ProductIxneren.e8008:
                case ProductIxneren.e0000_mast:
                case ProductIxneren.e0803_ptp:
                case ProductIxneren.e8009_PTP:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if currently uploaded product is an E-Only series (Switch/Stick/DHU).
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsEOnly(DevFactoryIxneren d)
        {
            switch (d.Product)
            {
                case ProductIxneren.e8005:
                case ProductIxneren.e4807_PTP:
                case ProductIxneren.e5157_PTP:
                case ProductIxneren.e8007_PTP:
                case ProductIxneren.ekv09_hotspot_4p:
                case ProductIxneren.ekv09_hotspot_3p:
                case ProductIxneren.e0000_mast_hub:
                case ProductIxneren.e0000_mast_sfp:
                case ProductIxneren.e0401:
                case ProductIxneren.e0401_ptp:
                case ProductIxneren.e0805:
                case ProductIxneren.e0805_ptp:
                case ProductIxneren.e8009_MOD:
                case ProductIxneren.e0808:
                case ProductIxneren.e8040:
                case ProductIxneren.e0808_ptp:
                case ProductIxneren.e0880:
                case ProductIxneren.e0908:
                case ProductIxneren.e0908_ptp:
                case ProductIxneren.ekv11:
                case ProductIxneren.ek800:
                case ProductIxneren.ek400_mast:
                case ProductIxneren.ek500_mast:
                case ProductIxneren.e0880_pp:
                case ProductIxneren.e0880_pp_opt:
                case ProductIxneren.ekv09_u:
                case ProductIxneren.ekv10_u:
                case ProductIxneren.ekv11_ptp:
                case ProductIxneren.ekv09_hotspot:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if currently uploaded product is a legacy FC series (FC/FC10/FC20/FCi/FCmEx).
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsFC(DevFactoryIxneren d)
        {
            switch(d.Product)
            {
                case ProductIxneren.Fc10_256:
                case ProductIxneren.Fc10_IP_256:
                case ProductIxneren.Fc20_IP_256:
                case ProductIxneren.Fc21_IP_256:
                case ProductIxneren.Fc:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if the product uploaded is an OBRETO series product.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsObreto(DevFactoryIxneren d)
        {
            switch (d.Product)
            {
                case ProductIxneren.OBRETO:
                case ProductIxneren.OBRETO_Light:
                case ProductIxneren.OBRETO_Temp:
                case ProductIxneren.OBRETO_Current:
                case ProductIxneren.OBRETO_OneWire:
                case ProductIxneren.OBRETO_Input:
                case ProductIxneren.OBRETO_Output:
                case ProductIxneren.OBRETO_Plain:
                case ProductIxneren.OBRETO_4_20mA:
                case ProductIxneren.OBRETO_PNP:
                case ProductIxneren.OBRETO_TempAlarm:
                case ProductIxneren.OBRETO_FMA:
                case ProductIxneren.OBRETO_Inputx2:
                case ProductIxneren.OBRETO_Outputx2:
                case ProductIxneren.OBRETO_Humidity:
                case ProductIxneren.OBRETO_Plainx2:
                // CBR is included here as well as in IsBackbone.
                case ProductIxneren.CBR:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if currently uploaded product is not a switch (sensor, converter, pc, cradlepoint etc..).
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsNotSwitch(DevFactoryIxneren d)
        {
            switch(d.Product)
            {
                case ProductIxneren.NotSW:
                case ProductIxneren.Ethernet_Converter:
                case ProductIxneren.Ethernet_Converterm:
                case ProductIxneren.Ethernet_Converteri:
                case ProductIxneren.Ethernet_Converterix:
                case ProductIxneren.FSI_Station:
                case ProductIxneren.Cradlepoint:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if device is an older firmware version product or very outdated product (E9/E11/E21/E33/E36/BX200/POE200)
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static bool IsOldOnly(DevFactoryIxneren d)
        {
            switch (d.Product)
            {
                case ProductIxneren.E9:
                case ProductIxneren.E11:
                case ProductIxneren.E21:
                case ProductIxneren.E33:
                case ProductIxneren.E36:
                case ProductIxneren.BX200:
                case ProductIxneren.PoE200:
                    return true;
                default:
                    return false;
            }
        }
    }

}
