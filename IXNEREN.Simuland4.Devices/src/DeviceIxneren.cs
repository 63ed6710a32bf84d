/*
 * Builds and drives device objects for the Ixneren product family. Each instance fills the
 * inherited Configs collection at construction: it picks one basic-config creator from its
 * firmware version and device kind, then adds a security config. Two parallel switch statements
 * map a ProductIxneren value to a concrete subclass. One reuses the current connection and the
 * version held in the Basic config; the other builds an unconnected device from a version number
 * alone. Login and credential methods write request fields into the Security config, and the login
 * methods poll until it reports completion before copying the reached level back into Level.
 * Reflection helpers list development-marked subclasses and build every virtual device in bulk,
 * and four error counters raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Versioning;
using DeviceGenerator;
using IXNEREN.Share;

namespace IXNEREN.Simuland4.Devices
{

    /// <summary>
    /// Basic and Security are looked up by type in Configs on every access rather than cached, so
    /// any config list change is seen at once; both require exactly one matching entry.
    /// </summary>
    public class DeviceIxneren : Device, ISecurityConfig, INotifyPropertyChanged
    {
        #region PRIVATE FIELDS

        /// <summary>
        /// Backing store for Product, writable only through the protected setter, so the value
        /// comes from this class or a subclass.
        /// </summary>
        private ProductIxneren _product;
        /// <summary>
        /// Each constructor overwrites the -1 start value before calling InitConfig, which branches
        /// on Version.
        /// </summary>
        private int _version = -1;
        /// <summary>
        /// Created on first read of Lldp, so a device that never touches Lldp never allocates one.
        /// </summary>
        private LldpCableConnection _lldp;

        /// <summary>
        /// Set to true only by the default branch of GetDevice(ProductIxneren), on the instance
        /// doing the lookup rather than on the returned device. IsInDevelopment reads it, and
        /// nothing in this class sets it back to false.
        /// </summary>
        private bool _productWasNotMatchedWithDeviceClass = false;

        /// <summary>
        /// The counters below back notifying properties. The protected ones can be written directly
        /// by subclasses, and such writes raise no PropertyChanged.
        /// </summary>
        private int _snmpNoRespCnt = 0;
        protected int _snmpBadRespCnt = 0;
        protected int _pgmNoRespExchangeCnt = 0;
        protected int _pgmBadConnectCnt = 0;

        #endregion PRIVATE FIELDS

        /// <summary>
        /// Same storage as the Level property; stays Unknown until a login or Logout writes it.
        /// </summary>
        public LoginLevelIxnerenDevice _level = LoginLevelIxnerenDevice.Unknown;

        /// <summary>
        /// Every constructor follows the same order: set Version (and Con where given), run
        /// InitConfig, run AfterConfig, then create ConnExceptionList. InitConfig reads Version, so
        /// Version must be set first.
        /// </summary>
        public DeviceIxneren()
        {
            // Version 0 fails every threshold test in InitConfig, so this constructor always ends
            // in the plain CfgCreatorBasicIxneren branch.
            Version = 0;
            
            // Adds the basic and security configs to Configs; AfterConfig below then runs once
            // both are present.
            InitConfig();
            AfterConfig();
            // Created only after InitConfig and AfterConfig, so any code running during those
            // calls sees ConnExceptionList as null. The 30 is an initial capacity, not a size
            // limit.
            ConnExceptionList = new List<Exception>(30);
        }
        /// <summary>
        /// Builds a device without a connection; GetVirtualDevice(ProductIxneren, int) builds its
        /// devices through this form in the subclasses.
        /// </summary>
        public DeviceIxneren(int v)
        {
            Version = v;

            InitConfig();
            AfterConfig();
            ConnExceptionList = new List<Exception>(30);
        }
        /// <summary>
        /// Builds its own Connection from the string before InitConfig, in the same order as the
        /// Connection overload.
        /// </summary>
        public DeviceIxneren(int v, string con)
        {
            Version = v;
            Con = Connection.NewConnection(con);

            InitConfig();
            AfterConfig();
            ConnExceptionList = new List<Exception>(30);
        }
        /// <summary>
        /// Keeps the caller's Connection object itself. GetDevice relies on this to hand the
        /// current device's connection to a newly typed device.
        /// </summary>
        public DeviceIxneren(int v, Connection con)
        {
            Version = v;
            Con = con;

            InitConfig();
            AfterConfig();
            ConnExceptionList = new List<Exception>(30);
        }

        // NOT virtual; derieved class must hide it::: public new ProductIxneren Product ....

        public ProductIxneren Product { get { return _product; } protected set { _product = value; } }
        public int Version { get { return _version; } set { _version = value; } }

        /// <summary>
        /// Builds a device for a product, opens and closes its connection once, and returns it
        /// disconnected. The product must have a case in GetVirtualDevice; otherwise ret is null
        /// and the Con access fails.
        /// </summary>
        public static DeviceIxneren GetIxnerenDevice(ProductIxneren productIxneren, int v, string con)
        {
            DeviceIxneren ret = GetVirtualDevice(productIxneren, v, con);
            // SkipSnmp is true only for this one Connect/Disconnect pair and is set back to false
            // before the device is handed out, so later connections run with it false.
            ret.Con.SkipSnmp = true;
            ret.Connect();
            ret.Disconnect();
            ret.Con.SkipSnmp = false;

            return ret;
        }
        /// <summary>
        /// Takes the product from the Basic config instead of the Product property. The result
        /// therefore follows whatever product code the config holds. For example, with
        /// Basic.Product equal to Device2G214E and Basic.Version 30, it returns new
        /// Device2G214E(30, Con).
        /// </summary>
        public override Device GetDevice()
        {
            Connection c = Con;
            ProductIxneren p = Basic.Product;

            // _productWasNotMatchedWithDeviceClass is set in function GetDevice(ProductIxneren p) version
            return GetDevice(p);
        }
        /// <summary>
        /// Creates a new, more specific device object that shares this instance's Connection. The
        /// version comes from Basic.Version, not from p or this.Version. Each call returns a fresh
        /// object.
        /// </summary>
        public Device GetDevice(ProductIxneren p)
        {
            Connection c = Con;

            // Keep these cases in step with GetVirtualDevice(ProductIxneren, int). A product added
            // here but not there is built online yet comes back null offline, and the reverse.
            switch(p)
            {
                case ProductIxneren.Device200M204ECA:
                    return new Device200M204ECA(Basic.Version, c);
                case ProductIxneren.Device200M204ECB:
                    return new Device200M204ECB(Basic.Version, c);
                case ProductIxneren.Device2G210EBT:
                    return new Device2G210EBT(Basic.Version, c);
                case ProductIxneren.Device2G204ECA:
                    return new Device2G204ECA(Basic.Version, c);
                case ProductIxneren.Device2G204ECB:
                    return new Device2G204ECB(Basic.Version, c);
                
                case ProductIxneren.Device2G2S03F:
                    return new Device2G2S03F(Basic.Version, c);
                case ProductIxneren.Device2G2S03FP:
                    return new Device2G2S03FP(Basic.Version, c);
                case ProductIxneren.Device2G2S03FPlus:
                    return new Device2G2S03FPlus(Basic.Version, c);
                case ProductIxneren.Device2G2S03FC:
                    return new Device2G2S03FC(Basic.Version, c);
                case ProductIxneren.Device2G2S03FuS:
                    return new Device2G2S03FuS(Basic.Version, c);
                case ProductIxneren.Device2G2S03F1uS:
                    return new Device2G2S03F1uS(Basic.Version, c);
                case ProductIxneren.Device2G2S03F2uS:
                    return new Device2G2S03F2uS(Basic.Version, c);

                case ProductIxneren.Device20G2X02FuS:
                    return new Device20G2X02FuS(Basic.Version, c);
                case ProductIxneren.Device20G2X03FuS:
                    return new Device20G2X03FuS(Basic.Version, c);
                case ProductIxneren.Device20G2X30FuS:
                    return new Device20G2X30FuS(Basic.Version, c);
                case ProductIxneren.Device20G2X14FuS:
                    return new Device20G2X14FuS(Basic.Version, c);

                case ProductIxneren.Device2G2S30F:
                    return new Device2G2S30F(Basic.Version, c);
                case ProductIxneren.Device2G2S30F1:
                    return new Device2G2S30F1(Basic.Version, c);

                case ProductIxneren.Device2G2S02F:
                    return new Device2G2S02F(Basic.Version, c);
                case ProductIxneren.Device2G2S02FP:
                    return new Device2G2S02FP(Basic.Version, c);
                case ProductIxneren.Device2G2S02F1P:
                    return new Device2G2S02F1P(Basic.Version, c);
                case ProductIxneren.Device2G2S02FPlus:
                    return new Device2G2S02FPlus(Basic.Version, c);
                case ProductIxneren.Device2G2S02F1Plus:
                    return new Device2G2S02F1Plus(Basic.Version, c);
                case ProductIxneren.Device2G2S02FHP:
                    return new Device2G2S02FHP(Basic.Version, c);
                case ProductIxneren.Device2G2S02FuS:
                    return new Device2G2S02FuS(Basic.Version, c);
                case ProductIxneren.Device2G2S02F1uS:
                    return new Device2G2S02F1uS(Basic.Version, c);
                case ProductIxneren.Device2G2S02F2uS:
                    return new Device2G2S02F2uS(Basic.Version, c);

                case ProductIxneren.Device20G2X80F:
                    return new Device20G2X80F(Basic.Version, c);
                case ProductIxneren.Device20G2X8C0F:
                    return new Device20G2X8C0F(Basic.Version, c);
                case ProductIxneren.Device20G2X8C0FDC:
                    return new Device20G2X8C0FDC(Basic.Version, c);
                case ProductIxneren.Device20G2X124FuS750:
                    return new Device20G2X124FuS750(Basic.Version, c);
                case ProductIxneren.Device20G2X124FuS320:
                    return new Device20G2X124FuS320(Basic.Version, c);
                case ProductIxneren.Device20G2X116FuS750:
                    return new Device20G2X116FuS750(Basic.Version, c);
                case ProductIxneren.Device20G2X116FuS320:
                    return new Device20G2X116FuS320(Basic.Version, c);
                case ProductIxneren.Device20G2X116FCuS320:
                    return new Device20G2X116FCuS320(Basic.Version, c);
                case ProductIxneren.Device20G2X516FuS750:
                    return new Device20G2X516FuS750(Basic.Version, c);

                case ProductIxneren.Device2G214E:
                    return new Device2G214E(Basic.Version, c);
                case ProductIxneren.Device2G214EPlus:
                    return new Device2G214EPlus(Basic.Version, c);
                case ProductIxneren.Device2G217E:
                    return new Device2G217E(Basic.Version, c);
                case ProductIxneren.Device2G217EElFar:
                    return new Device2G217EElFar(Basic.Version, c);
                case ProductIxneren.Device2G210E:
                    return new Device2G210E(Basic.Version, c);
                case ProductIxneren.Device2G201E:
                    return new Device2G201E(Basic.Version, c);
                case ProductIxneren.Device2G230E:
                    return new Device2G230E(Basic.Version, c);
                case ProductIxneren.Device2G014E:
                    return new Device2G014E(Basic.Version, c);
                case ProductIxneren.Device2G018E:
                    return new Device2G018E(Basic.Version, c);
                case ProductIxneren.Device2G018EC:
                    return new Device2G018EC(Basic.Version, c);
                case ProductIxneren.Device200M214E:
                    return new Device200M214E(Basic.Version, c);
                case ProductIxneren.Device200M214EPlus:
                    return new Device200M214EPlus(Basic.Version, c);
                case ProductIxneren.Device200M210E:
                    return new Device200M210E(Basic.Version, c);
                case ProductIxneren.Device200M201E:
                    return new Device200M201E(Basic.Version, c);
                case ProductIxneren.Device2G214:
                    return new Device2G214(Basic.Version, c);
                case ProductIxneren.Device2G210:
                    return new Device2G210(Basic.Version, c);
                case ProductIxneren.Device2G014:
                    return new Device2G014(Basic.Version, c);
                case ProductIxneren.Device200M214:
                    return new Device200M214(Basic.Version, c);
                case ProductIxneren.Device200M210:
                    return new Device200M210(Basic.Version, c);

                case ProductIxneren.DeviceLan485:
                    return new DeviceLan485(Basic.Version, c);
                case ProductIxneren.DeviceLan485Mini:
                    return new DeviceLan485Mini(Basic.Version, c);
                case ProductIxneren.DeviceLan232Mini:
                    return new DeviceLan232Mini(Basic.Version, c);
                case ProductIxneren.DeviceLan4B2Mini:
                    return new DeviceLan4B2Mini(Basic.Version, c);
                case ProductIxneren.DeviceLan42Mini:
                    return new DeviceLan42Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIFMini:
                    return new DeviceLanIFMini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF01Mini:
                    return new DeviceLanIF01Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF01GMini:
                    return new DeviceLanIF01GMini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF02Mini:
                    return new DeviceLanIF02Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF02GMini:
                    return new DeviceLanIF02GMini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF05Mini:
                    return new DeviceLanIF05Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF12Mini:
                    return new DeviceLanIF12Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF15Mini:
                    return new DeviceLanIF15Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF15GMini:
                    return new DeviceLanIF15GMini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF21Mini:
                    return new DeviceLanIF21Mini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF22GMini:
                    return new DeviceLanIF22GMini(Basic.Version, c);
                case ProductIxneren.DeviceLanIF23Mini:
                    return new DeviceLanIF23Mini(Basic.Version, c);
                case ProductIxneren.DeviceRingIo:
                    return new DeviceRingIo(Basic.Version, c);
                case ProductIxneren.DeviceLan485MiniEza:
                    return new DeviceLan485MiniEza(Basic.Version, c);
                case ProductIxneren.Device200MEva2:
                    return new Device200MEva2(Basic.Version, c);
                case ProductIxneren.Device200MEva8:
                    return new Device200MEva8(Basic.Version, c);
                case ProductIxneren.Device200MAdam2:
                    return new Device200MAdam2(Basic.Version, c);
                case ProductIxneren.Device200MAdam8:
                    return new Device200MAdam8(Basic.Version, c);
                case ProductIxneren.DeviceEipi:
                    return new DeviceEipi(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1:
                    return new DeviceObretoDelta1(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta2:
                    return new DeviceObretoDelta2(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta2GSM:
                    return new DeviceObretoDelta2GSM(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta3:
                    return new DeviceObretoDelta3(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta3Peridect:
                    return new DeviceObretoDelta3Peridect(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1Geutebruck:
                    return new DeviceObretoDelta1Geutebruck(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1Eza:
                    return new DeviceObretoDelta1Eza(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1R62:
                    return new DeviceObretoDelta1R62(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1PeridectPlus:
                    return new DeviceObretoDelta1PeridectPlus(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta3VAlert:
                    return new DeviceObretoDelta3VAlert(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1Redwall:
                    return new DeviceObretoDelta1Redwall(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1ElFar:
                    return new DeviceObretoDelta1ElFar(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1Mamba:
                    return new DeviceObretoDelta1Mamba(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1MambaGeutebruck:
                    return new DeviceObretoDelta1MambaGeutebruck(Basic.Version, c);
                case ProductIxneren.DeviceObretoDelta1Sick:
                    return new DeviceObretoDelta1Sick(Basic.Version, c);
                case ProductIxneren.DeviceObretoMbus:
                    return new DeviceObretoMbus(Basic.Version, c);
                case ProductIxneren.DeviceObretoDeltaVoIP:
                    return new DeviceObretoDeltaVoIP(Basic.Version, c);
                case ProductIxneren.DeviceVoIPA:
                    return new DeviceVoIPA(Basic.Version, c);

                // All these product values share one class. The exact value is passed on through
                // DetailUpdate because the class type alone does not tell them apart.
                case ProductIxneren.DeviceBackbone22:
                case ProductIxneren.DeviceWrt32x_02:
                case ProductIxneren.DeviceWrt32x_02_135x:
                case ProductIxneren.DeviceWrt32x_32_135x:
                case ProductIxneren.DeviceWrt17_02:
                case ProductIxneren.DeviceWrt32x_02_MBus:
                case ProductIxneren.DeviceWrt32x_32_MBus:
                case ProductIxneren.DeviceWrt17_02_MBus:
                case ProductIxneren.DeviceWrt32x_02_135x_MBus:
                case ProductIxneren.DeviceWrt32x_32_135x_MBus:
                case ProductIxneren.DeviceWrt32x_02_RS485:
                case ProductIxneren.DeviceWrt32x_32_RS485:
                case ProductIxneren.DeviceWrt17_02_RS485:
                case ProductIxneren.DeviceWrt32x_02_135x_RS485:
                case ProductIxneren.DeviceWrt32x_32_135x_RS485:
                case ProductIxneren.DeviceWrt32x_02_RS485_MBus:
                case ProductIxneren.DeviceWrt32x_32_RS485_MBus:
                case ProductIxneren.DeviceWrt17_02_RS485_MBus:
                case ProductIxneren.DeviceWrt32x_02_135x_RS485_MBus:
                case ProductIxneren.DeviceWrt32x_32_135x_RS485_MBus:
                case ProductIxneren.DeviceWrt17_02_RS485_IO14:
                case ProductIxneren.DeviceWrt32x_02_RS485_IO14:
                case ProductIxneren.DeviceWrt32x_32_RS485_IO14:
                case ProductIxneren.DeviceWrt32x_02_RS485_IO14_MBus:
                case ProductIxneren.DeviceWrt32x_02_RS485_IO14_MBus_RS485:
                    // default is set to Backbone 22
                    DeviceBackbone22 retValB22 = new DeviceBackbone22(Basic.Version, c);
                    // Called before the object is returned, so the caller only ever sees the
                    // device after DetailUpdate has run for its product value.
                    retValB22.DetailUpdate(p);
                    return retValB22;

                case ProductIxneren.Device200MRSE4:
                    return new Device200MRSE4(Basic.Version, c);
                case ProductIxneren.Device200MRSE5:
                    return new Device200MRSE5(Basic.Version, c);
                case ProductIxneren.Device200MRSE6:
                    return new Device200MRSE6(Basic.Version, c);
                case ProductIxneren.Device2GRSE4:
                    return new Device2GRSE4(Basic.Version, c);
                case ProductIxneren.Device2GRSE5:
                    return new Device2GRSE5(Basic.Version, c);
                case ProductIxneren.Device2GRSE6:
                    return new Device2GRSE6(Basic.Version, c);
                    
                case ProductIxneren.Device200M104E4:
                    return new Device200M104E4(Basic.Version, c);
                case ProductIxneren.Device200M104E4Plus:
                    return new Device200M104E4Plus(Basic.Version, c);
                case ProductIxneren.Device200M104E5:
                    return new Device200M104E5(Basic.Version, c);
                case ProductIxneren.Device200M104E5Plus:
                    return new Device200M104E5Plus(Basic.Version, c);
                case ProductIxneren.Device200M005FC:
                    return new Device200M005FC(Basic.Version, c);
                case ProductIxneren.Device2G104E4:
                    return new Device2G104E4(Basic.Version, c);
                case ProductIxneren.Device2G104E4Plus:
                    return new Device2G104E4Plus(Basic.Version, c);
                case ProductIxneren.Device2G104E5:
                    return new Device2G104E5(Basic.Version, c);
                case ProductIxneren.Device2G104E5Plus:
                    return new Device2G104E5Plus(Basic.Version, c);
                case ProductIxneren.Device2G6S116E:
                    return new Device2G6S116E(Basic.Version, c);
                case ProductIxneren.Device2G6S116F:
                    return new Device2G6S116F(Basic.Version, c);
                case ProductIxneren.Device2G2710F:
                    return new Device2G2710F(Basic.Version, c);
                case ProductIxneren.Device2G2214F:
                    return new Device2G2214F(Basic.Version, c);
                case ProductIxneren.Device2G10SF:
                    return new Device2G10SF(Basic.Version, c);
                case ProductIxneren.Device2G2S14F:
                    return new Device2G2S14F(Basic.Version, c);
                case ProductIxneren.Device2G2S14FPlus:
                    return new Device2G2S14FPlus(Basic.Version, c);
                case ProductIxneren.Device2G2S14FHP:
                    return new Device2G2S14FHP(Basic.Version, c);
                case ProductIxneren.Device2G2S14FuS:
                    return new Device2G2S14FuS(Basic.Version, c);
                case ProductIxneren.Device2G2S14F1uS:
                    return new Device2G2S14F1uS(Basic.Version, c);
                case ProductIxneren.Device2G2S14F1uS60:
                    return new Device2G2S14F1uS60(Basic.Version, c);
                case ProductIxneren.Device2G2C08FPlus:
                    return new Device2G2C08FPlus(Basic.Version, c);
                case ProductIxneren.Device2G1C08FCPlus:
                    return new Device2G1C08FCPlus(Basic.Version, c);
                case ProductIxneren.Device2G1C08FCuS:
                    return new Device2G1C08FCuS(Basic.Version, c);
                case ProductIxneren.Device2G2C08FHP:
                    return new Device2G2C08FHP(Basic.Version, c);
                case ProductIxneren.Device2G2C08FuS:
                    return new Device2G2C08FuS(Basic.Version, c);
                case ProductIxneren.Device2G2C08F1uS:
                    return new Device2G2C08F1uS(Basic.Version, c);
                case ProductIxneren.Device2G2C8S00F:
                    return new Device2G2C8S00F(Basic.Version, c);
                case ProductIxneren.Device2G2C8S00F1:
                    return new Device2G2C8S00F1(Basic.Version, c);
                case ProductIxneren.Device2G1S03FCR:
                    return new Device2G1S03FCR(Basic.Version, c);

                // Enum names and class names differ for this group (GamaG1 maps to
                // DeviceObretoGama1), so look these up by enum value, not by class name.
                case ProductIxneren.DeviceObretoGamaG1:
                    return new DeviceObretoGama1(Basic.Version, c);
                case ProductIxneren.DeviceObretoGamaG2:
                    return new DeviceObretoGama2(Basic.Version, c);
                case ProductIxneren.DeviceObretoGamaG2E:
                    return new DeviceObretoGamaG2E(Basic.Version, c);
                case ProductIxneren.DeviceObretoGamaG3:
                    return new DeviceObretoGama3(Basic.Version, c);

                case ProductIxneren.Device2G2S14GuS:
                    return new Device2G2S14GuS(Basic.Version, c);
                case ProductIxneren.Device2G2S14G1uS:
                    return new Device2G2S14G1uS(Basic.Version, c);
                case ProductIxneren.Device2G2S02GuS:
                    return new Device2G2S02GuS(Basic.Version, c);
                case ProductIxneren.Device2G2S03GuS:
                    return new Device2G2S03GuS(Basic.Version, c);
                case ProductIxneren.Device2G2S03GC:
                    return new Device2G2S03GC(Basic.Version, c);
                case ProductIxneren.Device2G2S30G:
                    return new Device2G2S30G(Basic.Version, c);
                case ProductIxneren.Device2G2C08GuS:
                    return new Device2G2C08GuS(Basic.Version, c);
                case ProductIxneren.Device2G2C08G1uS:
                    return new Device2G2C08G1uS(Basic.Version, c);
                case ProductIxneren.Device2G1C08GCuS:
                    return new Device2G1C08GCuS(Basic.Version, c);
                case ProductIxneren.Device2G1C08GC1uS:
                    return new Device2G1C08GC1uS(Basic.Version, c);
                case ProductIxneren.Device2G2C8S00G:
                    return new Device2G2C8S00G(Basic.Version, c);
                case ProductIxneren.Device2G2C8S00G1:
                    return new Device2G2C8S00G1(Basic.Version, c);
                case ProductIxneren.Device20G2X80G:
                    return new Device20G2X80G(Basic.Version, c);
                case ProductIxneren.Device20G2X8C0G:
                    return new Device20G2X8C0G(Basic.Version, c);

                default:
                    // Marks this instance, not the returned one, so IsInDevelopment on the device
                    // that did the lookup will report true from now on.
                    _productWasNotMatchedWithDeviceClass = true;
                    // Falls back to the inherited lookup, whose result is typed only as Device;
                    // callers must not assume a DeviceIxneren here.
                    return base.GetDevice();
            }
        }

        /// <summary>
        /// Same mapping as the two-argument overload, plus a new connection built from the string.
        /// An unmapped product returns null, and no connection is built.
        /// </summary>
        public static DeviceIxneren GetVirtualDevice(ProductIxneren p, int ver, string con)
        {
            DeviceIxneren ret = GetVirtualDevice(p, ver);
            // Guards the null that the two-argument overload returns for products without a case.
            if (ret != null)
                ret.Con = Connection.NewConnection(con);
            return ret;
        }
        /// <summary>
        /// Offline factory: only the version is given, and no connection is assigned here. Returns
        /// null for any product value without a case, which CallAllVirtualDeviceVariants records as
        /// null.
        /// </summary>
        public static DeviceIxneren GetVirtualDevice(ProductIxneren p, int ver)
        {
            switch (p)
            {
                case ProductIxneren.Device200M204ECA:
                    return new Device200M204ECA(ver);
                case ProductIxneren.Device200M204ECB:
                    return new Device200M204ECB(ver);
                case ProductIxneren.Device2G210EBT:
                    return new Device2G210EBT(ver);
                case ProductIxneren.Device2G204ECA:
                    return new Device2G204ECA(ver);
                case ProductIxneren.Device2G204ECB:
                    return new Device2G204ECB(ver);

                case ProductIxneren.Device2G2S03F:
                    return new Device2G2S03F(ver);
                case ProductIxneren.Device2G2S03FP:
                    return new Device2G2S03FP(ver);
                case ProductIxneren.Device2G2S03FPlus:
                    return new Device2G2S03FPlus(ver);
                case ProductIxneren.Device2G2S03FC:
                    return new Device2G2S03FC(ver);
                case ProductIxneren.Device2G2S03FuS:
                    return new Device2G2S03FuS(ver);
                case ProductIxneren.Device2G2S03F1uS:
                    return new Device2G2S03F1uS(ver);
                case ProductIxneren.Device2G2S03F2uS:
                    return new Device2G2S03F2uS(ver);

                case ProductIxneren.Device20G2X02FuS:
                    return new Device20G2X02FuS(ver);
                case ProductIxneren.Device20G2X03FuS:
                    return new Device20G2X03FuS(ver);
                case ProductIxneren.Device20G2X30FuS:
                    return new Device20G2X30FuS(ver);
                case ProductIxneren.Device20G2X14FuS:
                    return new Device20G2X14FuS(ver);

                case ProductIxneren.Device2G2S30F:
                    return new Device2G2S30F(ver);
                case ProductIxneren.Device2G2S30F1:
                    return new Device2G2S30F1(ver);

                case ProductIxneren.Device2G2S02F:
                    return new Device2G2S02F(ver);
                case ProductIxneren.Device2G2S02FP:
                    return new Device2G2S02FP(ver);
                case ProductIxneren.Device2G2S02F1P:
                    return new Device2G2S02F1P(ver);
                case ProductIxneren.Device2G2S02FPlus:
                    return new Device2G2S02FPlus(ver);
                case ProductIxneren.Device2G2S02F1Plus:
                    return new Device2G2S02F1Plus(ver);
                case ProductIxneren.Device2G2S02FHP:
                    return new Device2G2S02FHP(ver);
                case ProductIxneren.Device2G2S02FuS:
                    return new Device2G2S02FuS(ver);
                case ProductIxneren.Device2G2S02F1uS:
                    return new Device2G2S02F1uS(ver);
                case ProductIxneren.Device2G2S02F2uS:
                    return new Device2G2S02F2uS(ver);

                case ProductIxneren.Device20G2X80F:
                    return new Device20G2X80F(ver);
                case ProductIxneren.Device20G2X8C0F:
                    return new Device20G2X8C0F(ver);
                case ProductIxneren.Device20G2X8C0FDC:
                    return new Device20G2X8C0FDC(ver);
                case ProductIxneren.Device20G2X124FuS750:
                    return new Device20G2X124FuS750(ver);
                case ProductIxneren.Device20G2X124FuS320:
                    return new Device20G2X124FuS320(ver);
                case ProductIxneren.Device20G2X116FuS750:
                    return new Device20G2X116FuS750(ver);
                case ProductIxneren.Device20G2X116FuS320:
                    return new Device20G2X116FuS320(ver);
                case ProductIxneren.Device20G2X116FCuS320:
                    return new Device20G2X116FCuS320(ver);
                case ProductIxneren.Device20G2X516FuS750:
                    return new Device20G2X516FuS750(ver);

                case ProductIxneren.Device2G214E:
                    return new Device2G214E(ver);
                case ProductIxneren.Device2G214EPlus:
                    return new Device2G214EPlus(ver);
                case ProductIxneren.Device2G217E:
                    return new Device2G217E(ver);
                case ProductIxneren.Device2G217EElFar:
                    return new Device2G217EElFar(ver);
                case ProductIxneren.Device2G210E:
                    return new Device2G210E(ver);
                case ProductIxneren.Device2G201E:
                    return new Device2G201E(ver);
                case ProductIxneren.Device2G230E:
                    return new Device2G230E(ver);
                case ProductIxneren.Device2G014E:
                    return new Device2G014E(ver);
                case ProductIxneren.Device2G018E:
                    return new Device2G018E(ver);
                case ProductIxneren.Device2G018EC:
                    return new Device2G018EC(ver);
                case ProductIxneren.Device200M214E:
                    return new Device200M214E(ver);
                case ProductIxneren.Device200M214EPlus:
                    return new Device200M214EPlus(ver);
                case ProductIxneren.Device200M210E:
                    return new Device200M210E(ver);
                case ProductIxneren.Device200M201E:
                    return new Device200M201E(ver);
                case ProductIxneren.Device2G214:
                    return new Device2G214(ver);
                case ProductIxneren.Device2G210:
                    return new Device2G210(ver);
                case ProductIxneren.Device2G014:
                    return new Device2G014(ver);
                case ProductIxneren.Device200M214:
                    return new Device200M214(ver);
                case ProductIxneren.Device200M210:
                    return new Device200M210(ver);

                case ProductIxneren.DeviceLan485:
                    return new DeviceLan485(ver);
                case ProductIxneren.DeviceLan485Mini:
                    return new DeviceLan485Mini(ver);
                case ProductIxneren.DeviceLan232Mini:
                    return new DeviceLan232Mini(ver);
                case ProductIxneren.DeviceLan4B2Mini:
                    return new DeviceLan4B2Mini(ver);
                case ProductIxneren.DeviceLan42Mini:
                    return new DeviceLan42Mini(ver);
                case ProductIxneren.DeviceLanIFMini:
                    return new DeviceLanIFMini(ver);
                case ProductIxneren.DeviceLanIF01Mini:
                    return new DeviceLanIF01Mini(ver);
                case ProductIxneren.DeviceLanIF01GMini:
                    return new DeviceLanIF01GMini(ver);
                case ProductIxneren.DeviceLanIF02Mini:
                    return new DeviceLanIF02Mini(ver);
                case ProductIxneren.DeviceLanIF02GMini:
                    return new DeviceLanIF02GMini(ver);
                case ProductIxneren.DeviceLanIF05Mini:
                    return new DeviceLanIF05Mini(ver);
                case ProductIxneren.DeviceLanIF12Mini:
                    return new DeviceLanIF12Mini(ver);
                case ProductIxneren.DeviceLanIF15Mini:
                    return new DeviceLanIF15Mini(ver);
                case ProductIxneren.DeviceLanIF15GMini:
                    return new DeviceLanIF15GMini(ver);
                case ProductIxneren.DeviceLanIF21Mini:
                    return new DeviceLanIF21Mini(ver);
                case ProductIxneren.DeviceLanIF22GMini:
                    return new DeviceLanIF22GMini(ver);
                case ProductIxneren.DeviceLanIF23Mini:
                    return new DeviceLanIF23Mini(ver);
                case ProductIxneren.DeviceRingIo:
                    return new DeviceRingIo(ver);
                case ProductIxneren.DeviceLan485MiniEza:
                    return new DeviceLan485MiniEza(ver);
                case ProductIxneren.Device200MEva2:
                    return new Device200MEva2(ver);
                case ProductIxneren.Device200MEva8:
                    return new Device200MEva8(ver);
                case ProductIxneren.Device200MAdam2:
                    return new Device200MAdam2(ver);
                case ProductIxneren.Device200MAdam8:
                    return new Device200MAdam8(ver);
                case ProductIxneren.DeviceEipi:
                    return new DeviceEipi(ver);
                case ProductIxneren.DeviceObretoDelta1:
                    return new DeviceObretoDelta1(ver);
                case ProductIxneren.DeviceObretoDelta2:
                    return new DeviceObretoDelta2(ver);
                case ProductIxneren.DeviceObretoDelta2GSM:
                    return new DeviceObretoDelta2GSM(ver);
                case ProductIxneren.DeviceObretoDelta3:
                    return new DeviceObretoDelta3(ver);
                case ProductIxneren.DeviceObretoDelta3Peridect:
                    return new DeviceObretoDelta3Peridect(ver);
                case ProductIxneren.DeviceObretoDelta1Geutebruck:
                    return new DeviceObretoDelta1Geutebruck(ver);
                case ProductIxneren.DeviceObretoDelta1Eza:
                    return new DeviceObretoDelta1Eza(ver);
                case ProductIxneren.DeviceObretoDelta1R62:
                    return new DeviceObretoDelta1R62(ver);
                case ProductIxneren.DeviceObretoDelta1PeridectPlus:
                    return new DeviceObretoDelta1PeridectPlus(ver);
                case ProductIxneren.DeviceObretoDelta1Mamba:
                    return new DeviceObretoDelta1Mamba(ver);
                case ProductIxneren.DeviceObretoDelta1MambaGeutebruck:
                    return new DeviceObretoDelta1MambaGeutebruck(ver);
                case ProductIxneren.DeviceObretoDelta1Sick:
                    return new DeviceObretoDelta1Sick(ver);
                case ProductIxneren.DeviceObretoDelta3VAlert:
                    return new DeviceObretoDelta3VAlert(ver);
                case ProductIxneren.DeviceObretoDelta1Redwall:
                    return new DeviceObretoDelta1Redwall(ver);
                case ProductIxneren.DeviceObretoDelta1ElFar:
                    return new DeviceObretoDelta1ElFar(ver);
                case ProductIxneren.DeviceObretoMbus:
                    return new DeviceObretoMbus(ver);
                case ProductIxneren.DeviceObretoDeltaVoIP:
                    return new DeviceObretoDeltaVoIP(ver);
                case ProductIxneren.DeviceVoIPA:
                    return new DeviceVoIPA(ver);

                // BACKBONE 22:
                // backbone 22
                case ProductIxneren.DeviceBackbone22:
                // wrt
                case ProductIxneren.DeviceWrt32x_02:
                case ProductIxneren.DeviceWrt32x_02_135x:
                case ProductIxneren.DeviceWrt32x_32_135x:
                case ProductIxneren.DeviceWrt17_02:
                case ProductIxneren.DeviceWrt32x_02_MBus:
                case ProductIxneren.DeviceWrt32x_32_MBus:
                case ProductIxneren.DeviceWrt17_02_MBus:
                case ProductIxneren.DeviceWrt32x_02_135x_MBus:
                case ProductIxneren.DeviceWrt32x_32_135x_MBus:
                case ProductIxneren.DeviceWrt32x_02_RS485:
                case ProductIxneren.DeviceWrt32x_32_RS485:
                case ProductIxneren.DeviceWrt17_02_RS485:
                case ProductIxneren.DeviceWrt32x_02_135x_RS485:
                case ProductIxneren.DeviceWrt32x_32_135x_RS485:
                case ProductIxneren.DeviceWrt32x_02_RS485_MBus:
                case ProductIxneren.DeviceWrt32x_32_RS485_MBus:
                case ProductIxneren.DeviceWrt17_02_RS485_MBus:
                case ProductIxneren.DeviceWrt32x_02_135x_RS485_MBus:
                case ProductIxneren.DeviceWrt32x_32_135x_RS485_MBus:
                case ProductIxneren.DeviceWrt17_02_RS485_IO14:
                case ProductIxneren.DeviceWrt32x_02_RS485_IO14:
                case ProductIxneren.DeviceWrt32x_32_RS485_IO14:
                case ProductIxneren.DeviceWrt32x_02_RS485_IO14_MBus:
                case ProductIxneren.DeviceWrt32x_02_RS485_IO14_MBus_RS485:
                    // Same shared-class handling as in GetDevice: one DeviceBackbone22 is told its
                    // exact product through DetailUpdate before it is returned.
                    DeviceBackbone22 retValB22 = new DeviceBackbone22(ver);
                    retValB22.DetailUpdate(p);
                    return retValB22;

                case ProductIxneren.Device200MRSE4:
                    return new Device200MRSE4(ver);
                case ProductIxneren.Device200MRSE5:
                    return new Device200MRSE5(ver);
                case ProductIxneren.Device200MRSE6:
                    return new Device200MRSE6(ver);
                case ProductIxneren.Device2GRSE4:
                    return new Device2GRSE4(ver);
                case ProductIxneren.Device2GRSE5:
                    return new Device2GRSE5(ver);
                case ProductIxneren.Device2GRSE6:
                    return new Device2GRSE6(ver);

                case ProductIxneren.Device200M104E4:
                    return new Device200M104E4(ver);
                case ProductIxneren.Device200M104E4Plus:
                    return new Device200M104E4Plus(ver);
                case ProductIxneren.Device200M104E5:
                    return new Device200M104E5(ver);
                case ProductIxneren.Device200M104E5Plus:
                    return new Device200M104E5Plus(ver);
                case ProductIxneren.Device200M005FC:
                    return new Device200M005FC(ver);
                case ProductIxneren.Device2G104E4:
                    return new Device2G104E4(ver);
                case ProductIxneren.Device2G104E4Plus:
                    return new Device2G104E4Plus(ver);
                case ProductIxneren.Device2G104E5:
                    return new Device2G104E5(ver);
                case ProductIxneren.Device2G104E5Plus:
                    return new Device2G104E5Plus(ver);
                case ProductIxneren.Device2G6S116E:
                    return new Device2G6S116E(ver);
                case ProductIxneren.Device2G6S116F:
                    return new Device2G6S116F(ver);
                case ProductIxneren.Device2G2710F:
                    return new Device2G2710F(ver);
                case ProductIxneren.Device2G2214F:
                    return new Device2G2214F(ver);
                case ProductIxneren.Device2G10SF:
                    return new Device2G10SF(ver);
                case ProductIxneren.Device2G2S14F:
                    return new Device2G2S14F(ver);
                case ProductIxneren.Device2G2S14FPlus:
                    return new Device2G2S14FPlus(ver);
                case ProductIxneren.Device2G2S14FHP:
                    return new Device2G2S14FHP(ver);
                case ProductIxneren.Device2G2S14FuS:
                    return new Device2G2S14FuS(ver);
                case ProductIxneren.Device2G2S14F1uS:
                    return new Device2G2S14F1uS(ver);
                case ProductIxneren.Device2G2S14F1uS60:
                    return new Device2G2S14F1uS60(ver);
                case ProductIxneren.Device2G2C08FPlus:
                    return new Device2G2C08FPlus(ver);
                case ProductIxneren.Device2G2C08FHP:
                    return new Device2G2C08FHP(ver);
                case ProductIxneren.Device2G1C08FCPlus:
                    return new Device2G1C08FCPlus(ver);
                case ProductIxneren.Device2G1C08FCuS:
                    return new Device2G1C08FCuS(ver);
                case ProductIxneren.Device2G2C08FuS:
                    return new Device2G2C08FuS(ver);
                case ProductIxneren.Device2G2C08F1uS:
                    return new Device2G2C08F1uS(ver);
                case ProductIxneren.Device2G2C8S00F:
                    return new Device2G2C8S00F(ver);
                case ProductIxneren.Device2G2C8S00F1:
                    return new Device2G2C8S00F1(ver);
                case ProductIxneren.Device2G1S03FCR:
                    return new Device2G1S03FCR(ver);

                case ProductIxneren.DeviceObretoGamaG1:
                    return new DeviceObretoGama1(ver);
                case ProductIxneren.DeviceObretoGamaG2:
                    return new DeviceObretoGama2(ver);
                case ProductIxneren.DeviceObretoGamaG2E:
                    return new DeviceObretoGamaG2E(ver);
                case ProductIxneren.DeviceObretoGamaG3:
                    return new DeviceObretoGama3(ver);

                case ProductIxneren.Device2G2S14GuS:
                    return new Device2G2S14GuS(ver);
                case ProductIxneren.Device2G2S14G1uS:
                    return new Device2G2S14G1uS(ver);
                case ProductIxneren.Device2G2S02GuS:
                    return new Device2G2S02GuS(ver);
                case ProductIxneren.Device2G2S03GuS:
                    return new Device2G2S03GuS(ver);
                case ProductIxneren.Device2G2S03GC:
                    return new Device2G2S03GC(ver);
                case ProductIxneren.Device2G2S30G:
                    return new Device2G2S30G(ver);
                case ProductIxneren.Device2G2C08GuS:
                    return new Device2G2C08GuS(ver);
                case ProductIxneren.Device2G2C08G1uS:
                    return new Device2G2C08G1uS(ver);
                case ProductIxneren.Device2G1C08GCuS:
                    return new Device2G1C08GCuS(ver);
                case ProductIxneren.Device2G1C08GC1uS:
                    return new Device2G1C08GC1uS(ver);
                case ProductIxneren.Device2G2C8S00G:
                    return new Device2G2C8S00G(ver);
                case ProductIxneren.Device2G2C8S00G1:
                    return new Device2G2C8S00G1(ver);
                case ProductIxneren.Device20G2X80G:
                    return new Device20G2X80G(ver);
                case ProductIxneren.Device20G2X8C0G:
                    return new Device20G2X8C0G(ver);

                default:
                    // A null result is the only signal of an unmapped product; no exception is
                    // thrown.
                    return null;
            }
        }

        /// <summary>
        /// Chooses exactly one basic-config creator through an if/else chain in which the first
        /// match wins, then always adds the security creator. For example, a DeviceIxnerenSwitch
        /// with Version 62 and Usemi PoE fails the 69 and 63 tests and gets the V61 creator; the
        /// same switch at Version 70 gets V69.
        /// </summary>
        protected override void InitConfig()
        {
            // The base configs are added first; the Ixneren configs below are appended after them.
            base.InitConfig();

            // Changes Version itself, not a local copy. 163 becomes 63 and 140 becomes 40, while
            // 139 is unchanged, and every later test and reader sees the reduced value.
            if (Version >= 140) Version -= 100;

            // Tests run from the highest threshold down, so the first branch a switch qualifies
            // for is its newest creator.
            if (this is DeviceIxnerenSwitch && Version >= 69)
            {
                // Passes two flags: whether the switch has any PoE ports, and whether it has Usemi
                // PoE. HasUsemiPoe calls virtual members, so subclass overrides run here during
                // construction.
                CfgCreatorBasicIxnerenV69 ccb = new CfgCreatorBasicIxnerenV69((this as DeviceIxnerenSwitch).TotalPoEPorts > 0, this.HasUsemiPoe);
                AddFromCreator(ccb);
            }
            else if (this is DeviceIxnerenSwitch && this.HasUsemiPoe && Version >= 63)
            {
                // Reached only below Version 69, and only when HasUsemiPoe is true. A switch at
                // Version 65 without Usemi PoE skips this branch and gets V61.
                CfgCreatorBasicIxnerenV63 ccbPoe = new CfgCreatorBasicIxnerenV63((this as DeviceIxnerenSwitch).TotalPoEPorts > 0, this.HasUsemiPoe);
                AddFromCreator(ccbPoe);
            }
            else if (this is DeviceIxnerenSwitch && Version >= 61)
            {
                // Covers switches from Version 61 up to 68 that the branches above did not take;
                // only the PoE-port flag is passed.
                CfgCreatorBasicIxnerenV61 cccPoe = new CfgCreatorBasicIxnerenV61((this as DeviceIxnerenSwitch).TotalPoEPorts > 0);
                AddFromCreator(cccPoe);
            }
            else if (this is DeviceIxnerenSwitch && Version >= 55)
            {
                // Switches from Version 55 to 60 land here.
                CfgCreatorBasicIxnerenV55 cccPoe = new CfgCreatorBasicIxnerenV55((this as DeviceIxnerenSwitch).TotalPoEPorts > 0);
                AddFromCreator(cccPoe);
            }
            else if (Version >= 50 && this is Device2G6S116E)
            {
                // A Device2G6S116E reaches this branch only if no switch branch above matched it.
                // From Version 50 it gets the V61 creator with the PoE flag forced to false.
                CfgCreatorBasicIxnerenV61 cccPoe = new CfgCreatorBasicIxnerenV61(false);
                AddFromCreator(cccPoe);
            }
            else if ((this is DeviceIxnerenSwitch && Version >= 54) || (this is Device2G6S116E && Version >= 42) || (this is DeviceObretoDelta1 && Version >= 17) || (this is DeviceLan485Mini && Version >= 35) ||
                (this is DeviceLan232Mini && Version >= 35))
            {
                // Collects several device kinds that share the V54 creator, each with its own
                // minimum version. A switch only reaches this branch at exactly 54, because 55 and
                // above were taken earlier; a DeviceObretoDelta1 from 17 and the two serial Mini
                // devices from 35 land here too.
                CfgCreatorBasicIxnerenV54 cccPoe = new CfgCreatorBasicIxnerenV54();
                AddFromCreator(cccPoe);
            }
            else
            {
                // Fallback for every device and version not matched above, for example any device
                // at Version 0 or -1.
                CfgCreatorBasicIxneren ccc = new CfgCreatorBasicIxneren();
                AddFromCreator(ccc);
            }

            // Added for every device whichever basic creator was chosen; the Security property
            // depends on it.
            CfgCreatorSecurityIxneren cos = new CfgCreatorSecurityIxneren();
            AddFromCreator(cos);
        }
        /// <summary>
        /// Attaches this device's SetCfgRW delegate to the creator before the creator adds its
        /// configs to Configs, so the delegate is in place when AddToCfgs runs.
        /// </summary>
        protected void AddFromCreator(CfgCreator cc)
        {
            cc.SetCfgRW = new CfgRW(this.SetCfgRW);
            cc.AddToCfgs(Configs);
        }

        // Useful is you don't know the type of the derived config, but know it's base class (all retypings are eliminated
        // because they are made when goint from to base):
        public BasicIxnerenConfig Basic { get { return Configs.Where(c => c is BasicIxnerenConfig).Single() as BasicIxnerenConfig; } }
        /// <summary>
        /// Same rule as Basic: exactly one SecurityIxnerenConfig must be present, or Single()
        /// throws.
        /// </summary>
        public SecurityIxnerenConfig Security { get { return Configs.Where(c => c is SecurityIxnerenConfig).Single() as SecurityIxnerenConfig; } }

        /// <summary>
        /// Updated by each Login method after LoginDone, and set to Anonymous by Logout; no change
        /// notification is raised.
        /// </summary>
        public LoginLevelIxnerenDevice Level { get { return _level; } set { _level = value; } }

        /// <summary>
        /// Per-port chip indexes for switches with Usemi PoE, or null when there are none.
        /// </summary>
        public int[] ChipIndexPerPort
        {
            get
            {
                // Devices that are not switches have no PoE port map.
                if (!(this is DeviceIxnerenSwitch))
                    return null;

                // When this flag is true, the override's map is returned even if TotalPoEPorts is
                // zero.
                if (USwitchuDevice20G2X116a24JsmeToUFw67Posrali)
                    return UsemiChipIndexPerPort;

                // A switch with no PoE ports yields null without consulting the override.
                if (((this as DeviceIxnerenSwitch).TotalPoEPorts <= 0))
                    return null;

                // This can still be null, because the default UsemiChipIndexPerPort returns null.
                // For example, a switch with 8 PoE ports that does not override it yields null.
                return UsemiChipIndexPerPort;
            }
        }
        /// <summary>
        /// Subclasses override this to supply their port-to-chip map; a non-null result is also
        /// part of what makes HasUsemiPoe true.
        /// </summary>
        protected virtual int[] UsemiChipIndexPerPort { get { return null; } }
        /// <summary>
        /// InitConfig reads this to pick the V69 or V63 creator, so its result shapes the device's
        /// config set.
        /// </summary>
        public bool HasUsemiPoe
        {
            get
            {
                // The override flag alone is enough; the switch type and port checks below are
                // skipped.
                if (USwitchuDevice20G2X116a24JsmeToUFw67Posrali)
                    return true;

                // All three checks must hold: the device is a switch, it has at least one PoE
                // port, and it supplies a non-null chip map.
                return (this is DeviceIxnerenSwitch && ((this as DeviceIxnerenSwitch).TotalPoEPorts > 0) && (this.UsemiChipIndexPerPort != null));
            }
        }

        /// <summary>
        /// Defaults to false. A subclass that returns true makes ChipIndexPerPort and HasUsemiPoe
        /// skip the PoE port count.
        /// </summary>
        public virtual bool USwitchuDevice20G2X116a24JsmeToUFw67Posrali { get { return false; } }

        /// <summary>
        /// Starts a login through the Security config and blocks the calling thread until
        /// Security.LoginDone turns true, checking every 250 ms with no upper bound on the wait.
        /// Another party must complete the request, or this call never returns.
        /// </summary>
        public void Login(LoginLevelIxnerenDevice lev, string pw)
        {
            Security.Serial = "000000000000";
            Security.LoginLevel = lev;
            // An empty password is sent as "?", so the Password field is never empty.
            Security.Password = (pw.Length > 0) ? pw : "?";
            // Set after Serial, LoginLevel and Password, so the request flag is raised only once
            // the values that go with it are in place.
            Security.DoLogin = true;

            while (!Security.LoginDone)
                System.Threading.Thread.Sleep(250);

            // The level actually reached can differ from the one requested in lev; it is copied
            // into Level only after LoginDone.
            Level = Security.ActualLevel;
        }
        /// <summary>
        /// SNMPv2c login: the community string goes to the connection, while the Security request
        /// always asks for Master with a fixed placeholder password. Blocks like Login.
        /// </summary>
        public void LoginSnmpV2c(string comm)
        {
            // Stored on the connection before DoLogin, so the login request can use the new
            // community.
            Con.snmp2comunity = comm;
            Security.Serial = "000000000000";
            Security.LoginLevel = LoginLevelIxnerenDevice.Master;
            Security.Password = "???";
            Security.DoLogin = true;

            while (!Security.LoginDone)
                System.Threading.Thread.Sleep(250);

            Level = Security.ActualLevel;
        }
        /// <summary>
        /// SNMPv3 login. The connection is rebuilt only when at least one of the five credential
        /// values differs from what Con holds; the Security request then always asks for Master and
        /// blocks like Login.
        /// </summary>
        public void LoginSnmpV3(string usr, string auth, IXNEREN.Share.Snmp3AuthProtocols auth_proto, string priv, IXNEREN.Share.Snmp3PrivProtocols priv_proto)
        {
            // Compares the raw arguments with the stored values; an identical set keeps the
            // existing connection open.
            if (Con.snmp3user != usr ||
                    Con.snmp3auth != auth ||
                    Con.snmp3priv != priv ||
                    Con.snmp3authProto != auth_proto ||
                    Con.snmp3privProto != priv_proto)
            {
                // Disconnects before the credentials change and reconnects after all five are set,
                // so the new session never starts with a mix of old and new values.
                Con.Disconnect();

                Con.snmp3user = (usr.Length > 0) ? usr : "?";
                // Auth and priv keys shorter than eight characters are replaced by an
                // eight-character placeholder. For example, "secret" (6 characters) is stored as
                // "????????", while "secret12" is kept as is.
                Con.snmp3auth = (auth.Length >= 8) ? auth : "????????";
                Con.snmp3authProto = auth_proto;
                Con.snmp3priv = (priv.Length >= 8) ? priv : "????????";
                Con.snmp3privProto = priv_proto;
                Con.Connect();
            }
            
            // Runs whether or not the connection was rebuilt above.
            Security.Serial = "000000000000";
            Security.LoginLevel = LoginLevelIxnerenDevice.Master;
            Security.Password = "???";
            Security.DoLogin = true;

            while (!Security.LoginDone)
                System.Threading.Thread.Sleep(250);

            Level = Security.ActualLevel;
        }
        /// <summary>
        /// USB form of the SNMPv2c login: the community is both set on the connection and sent as
        /// the Security password, unlike LoginSnmpV2c, which sends a placeholder.
        /// </summary>
        public void LoginSnmpV2cUSB(string comm)
        {
            Con.snmp2comunity = comm;
            Security.Serial = "000000000000";
            Security.LoginLevel = LoginLevelIxnerenDevice.Master;
            Security.Password = comm;
            Security.DoLogin = true;

            while (!Security.LoginDone)
                System.Threading.Thread.Sleep(250);

            Level = Security.ActualLevel;
        }
        /// <summary>
        /// USB form of the SNMPv3 login. The credentials go to the connection unchanged, with no
        /// placeholder substitution, and are also sent through Security as Password (user), String2
        /// (auth) and String3 (priv).
        /// </summary>
        public void LoginSnmpV3USB(string usr, string auth, string priv)
        {
            Con.snmp3user = usr;
            Con.snmp3auth = auth;
            Con.snmp3priv = priv;
            if (usr.Length < 1 || auth.Length < 8 || priv.Length < 8)
            {
                Level = Security.ActualLevel;
            }

            Security.Serial = "000000000000";
            Security.LoginLevel = LoginLevelIxnerenDevice.Master;
            // String2 and String3 carry the auth and priv keys because the Security request has no
            // dedicated SNMPv3 fields here.
            Security.String2 = auth;
            Security.String3 = priv;
            Security.Password = usr;
            Security.DoLogin = true;

            while (!Security.LoginDone)
                System.Threading.Thread.Sleep(250);

            Level = Security.ActualLevel;
        }
        /// <summary>
        /// Writes the new password for the User or Master level into the Security config; the write
        /// itself is the request, and the method does not wait.
        /// </summary>
        public void ChangePassword(LoginLevelIxnerenDevice lev, string pw)
        {
            switch (lev)
            {
                case LoginLevelIxnerenDevice.User:
                    Security.UserPassword = pw;
                    break;
                case LoginLevelIxnerenDevice.Master:
                    Security.MasterPassword = pw;
                    break;
                // Any other level, such as Anonymous or Unknown, is ignored silently.
                default:
                    break;
            }
        }
        /// <summary>
        /// Same shape as ChangePassword, but for the SNMPv2c community of one level; other levels
        /// do nothing.
        /// </summary>
        public void ChangeSnmpv2c(LoginLevelIxnerenDevice lev, string com)
        {
            switch (lev)
            {
                case LoginLevelIxnerenDevice.User:
                    Security.Snmpv2cCommunityUser = com;
                    break;
                case LoginLevelIxnerenDevice.Master:
                    Security.Snmpv2cCommunityMaster = com;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Sets all three SNMPv3 values for one level together. Other levels are ignored, and no
        /// lengths are checked here, unlike LoginSnmpV3.
        /// </summary>
        public void ChangeSnmpv3(LoginLevelIxnerenDevice lev, string usr, string auth, string priv)
        {
            switch (lev)
            {
                case LoginLevelIxnerenDevice.User:
                    Security.Snmpv3UserUser = usr;
                    Security.Snmpv3AuthUser = auth;
                    Security.Snmpv3PrivUser = priv;
                    break;
                case LoginLevelIxnerenDevice.Master:
                    Security.Snmpv3UserMaster = usr;
                    Security.Snmpv3AuthMaster = auth;
                    Security.Snmpv3PrivMaster = priv;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Unlike the login methods, this does not wait: Level becomes Anonymous immediately,
        /// before the Security config acts on DoLogout.
        /// </summary>
        public void Logout()
        {
            Level = LoginLevelIxnerenDevice.Anonymous;
            Security.DoLogout = true;
        }
        /// <summary>
        /// Reads the serial from the Basic config and passes it as the DoUsbReset value, so Basic
        /// must already hold the device's serial.
        /// </summary>
        public void UsbReset()
        {
            string serial = Basic.Serial;

            Security.DoUsbReset = serial;
        }

        /// <summary>
        /// Lazily creates an LldpCableConnection bound to this device. Assigning null clears the
        /// cache, so the next read creates a fresh instance.
        /// </summary>
        public LldpCableConnection Lldp
        {
            get 
            {
                if (_lldp == null)
                    _lldp = new LldpCableConnection(this);
                return _lldp; 
            }
            set 
            {
                if (_lldp == null)
                    _lldp = new LldpCableConnection(this);
                _lldp = value;
            }
        }

        /// <summary>
        /// True when the concrete class carries InDevelopmentAttribute with InDevelopment set, or
        /// when an earlier GetDevice(ProductIxneren) call on this instance found no matching class.
        /// </summary>
        public bool IsInDevelopment()
        {
            Type deviceType = this.GetType();
            
            try
            {
                // Looks on the runtime type, so a subclass's own attribute decides, not the one on
                // DeviceIxneren.
                var attribute = (InDevelopmentAttribute) System.Attribute.GetCustomAttribute(deviceType, typeof(InDevelopmentAttribute));
                // A missing attribute counts as false, so only the fallback flag can make the
                // result true.
                return (attribute?.InDevelopment ?? false) ||
                    _productWasNotMatchedWithDeviceClass;
            }
            catch (Exception )
            {
                // Any failure while reading the attribute, such as the ambiguous-match error that
                // occurs when more than one instance is found, reports false, and the fallback
                // flag is ignored.
                return false;
            }             
        }
        /// <summary>
        /// Lists class names, not products, of all DeviceIxneren subclasses marked in development.
        /// The per-instance fallback flag is not part of this list.
        /// </summary>
        public static String[] GetInDevelopmentDeviceNames()
        {
            // Because we need to test this info.
            // References:
            // 1. https://learn.microsoft.com/en-us/dotnet/api/system.reflection.customattributedata.getcustomattributesdata?view=netframework-4.8
            //   By using the GetCustomAttribute<T>() method, you can retrieve attributes of type T from the specified type. 
            //   This can help you obtain information about the attributes applied at compile-time.
            var types = TypeExtensions.GetAllSubclassOf(typeof(DeviceIxneren));
            // Type.Name gives the bare class name without its namespace, so two subclasses with
            // the same name in different namespaces both appear under that one name.
            return types
                .Where(derivedType => (Attribute.GetCustomAttribute(derivedType, typeof(InDevelopmentAttribute)) as InDevelopmentAttribute)?.InDevelopment ?? false)
                .Select(dev => dev.Name)
                .ToArray();
        }
        /// <summary>
        /// Builds every virtual device with version -1 and walks the results. With -1 every
        /// threshold in InitConfig fails, so each device built here gets the plain
        /// CfgCreatorBasicIxneren.
        /// </summary>
        public static void TestCallAllVirtualDeviceVariants()
        {
            // A thrown exception from the lookup (GetVirtualDevice not found) propagates;
            // per-product failures do not, because they come back as null entries.
            Dictionary<ProductIxneren, DeviceIxneren> results = DeviceIxneren.CallAllVirtualDeviceVariants(-1);
            // DEBUG
            foreach (var kvp in results)
            {
                DeviceIxneren devmetel = kvp.Value; // Get the DeviceIxneren object from the dictionary
                if (devmetel != null)
                {
                    // DEBUG
                }
            }
        }
        /// <summary>
        /// Calls GetVirtualDevice(ProductIxneren, int) by reflection for every ProductIxneren value
        /// and maps each value to its device. A null entry means either no case in the switch or an
        /// exception during construction, and the two cannot be told apart afterwards.
        /// </summary>
        public static Dictionary<ProductIxneren, DeviceIxneren> CallAllVirtualDeviceVariants(int version)
        {
            var results = new Dictionary<ProductIxneren, DeviceIxneren>();

            // Enumerate all ProductIxneren enumeration values
            var productTypes = typeof(ProductIxneren);
            // Enum.GetValues returns every declared value; if two names share one value, the later
            // result overwrites the earlier entry in the dictionary.
            var allProducts = Enum.GetValues(productTypes).Cast<ProductIxneren>();

            // Find the GetVirtualDevice method that accepts ProductIxneren and int
            var getVirtualDevice = typeof(DeviceIxneren).GetMethod(
                "GetVirtualDevice",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static,
                null,
                new[] { productTypes, typeof(int) },
                null
            );

            // The lookup matches on the exact parameter types, so renaming the method or changing
            // its signature makes every call fail here.
            if (getVirtualDevice == null)
            {
                throw new InvalidOperationException("GetVirtualDevice method not found.");
            }

            // Loop through all ProductIxneren values and call the method with the given version
            foreach (var product in allProducts)
            {
                try
                {
                    // Exceptions thrown inside the constructors arrive wrapped by Invoke and are
                    // caught below like any other failure.
                    DeviceIxneren result = (DeviceIxneren)getVirtualDevice.Invoke(null, new object[] { product, version });
                    results[product] = result;
                }
                catch (Exception)
                {
                    // Failures are recorded instead of rethrown, so one bad product does not stop
                    // the loop over the remaining values.
                    results[product] = null; // in case of error, store null or something else
                }
            }

            return results;
        }

        /// <summary>
        /// Goes through the properties rather than the fields, so subscribers receive four
        /// PropertyChanged notifications, one per counter.
        /// </summary>
        public void ResetErrorCounters() 
        {
            SnmpNoRespCnt = 0;
            SnmpBadRespCnt = 0;
            PgmNoRespExchangeCnt = 0;
            PgmBadConnectCnt = 0;
        }
        /// <summary>
        /// Every setter raises PropertyChanged with the property's own name, even when the new
        /// value equals the old one.
        /// </summary>
        public int SnmpNoRespCnt { get { return _snmpNoRespCnt; } set { _snmpNoRespCnt = value; OnPropertyChanged("SnmpNoRespCnt"); } }
        public int SnmpBadRespCnt { get { return _snmpBadRespCnt; } set { _snmpBadRespCnt = value; OnPropertyChanged("SnmpBadRespCnt"); } }
        public int PgmNoRespExchangeCnt { get { return _pgmNoRespExchangeCnt; } set { _pgmNoRespExchangeCnt = value; OnPropertyChanged("PgmNoRespExchangeCnt"); } }
        public int PgmBadConnectCnt { get { return _pgmBadConnectCnt; } set { _pgmBadConnectCnt = value; OnPropertyChanged("PgmBadConnectCnt"); } }

        /// <summary>
        /// Filled after InitConfig and AfterConfig in every constructor; only this class can
        /// replace the list, while callers can still add to it through IList.
        /// </summary>
        public IList<Exception> ConnExceptionList { get; private set; }

        /// <summary>
        /// Raised by the four error counter setters through OnPropertyChanged; no other property in
        /// this class notifies.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name as a plain string, which must match the property name exactly
        /// for bound views to refresh.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // If there are any subscribers to the event, the event is raised, and the property changed event information
            // is passed to the event handler
            if (PropertyChanged != null) 
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
