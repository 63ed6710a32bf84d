/*
 * Port control configuration models for 1000T and 1000T SFP ports, each a set of properties stored
 * through the inherited ReadProperty and WriteProperty calls. ConditionalPropertyEnablement ties
 * the six Advertise flags to AutoNeg being true and ForcedSpeed to AutoNeg being false. Later
 * variants build on earlier ones by inheritance: the V3 classes pin Advertise1000Hdx to false and
 * tag it ValueDoNotDisplay, the Jumbo classes add a PortJumbo setting, and
 * PortControl1000TSfpConfigV2 fixes SfpCompatibility at Auto. Fixed properties drop writes
 * silently, so a caller gets no sign that a set had no effect.
 */
namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Uses no Order attributes. AutoNeg, which the attributes below name by string, is not
    /// declared in this class. Its members match PortControl1000TConfig one for one.
    /// </summary>
    public class PortControl1000TBbConfig : PortControlTwistConfig
    {
        /// <summary>
        /// PowerDown carries no ConditionalPropertyEnablement, unlike every other property declared
        /// in this class.
        /// </summary>
        public bool PowerDown
        {
            // As with every stored property here, the getter hands ReadProperty a lambda naming
            // this same property and casts the result to bool. The setter passes that lambda and
            // the new value to WriteProperty.
            get
            {
                return (bool)ReadProperty(() => this.PowerDown);
            }
            set
            {
                WriteProperty(() => this.PowerDown, value);
            }
        }

        /// <summary>
        /// The attribute names AutoNeg as a plain string, so renaming that property without
        /// updating these strings would not be caught at compile time. Each Advertise flag here is
        /// paired with AutoNeg being true.
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Hdx, value);
            }
        }

        /// <summary>
        /// Tagged with AutoNeg false, the opposite of every Advertise flag in this class, so the
        /// two groups are keyed to mutually exclusive AutoNeg values.
        /// </summary>
        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed1000T ForcedSpeed
        {
            get
            {
                return (PortSpeed1000T)ReadProperty(() => this.ForcedSpeed);
            }
            set
            {
                WriteProperty(() => this.ForcedSpeed, value);
            }
        }
    }

    /// <summary>
    /// Same members and attributes as PortControl1000TBbConfig, on the same PortControlTwistConfig
    /// base. A change made to one of the two classes is not picked up by the other.
    /// </summary>
    public class PortControl1000TConfig : PortControlTwistConfig
    {
        public bool PowerDown
        {
            get
            {
                return (bool)ReadProperty(() => this.PowerDown);
            }
            set
            {
                WriteProperty(() => this.PowerDown, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed1000T ForcedSpeed
        {
            get
            {
                return (PortSpeed1000T)ReadProperty(() => this.ForcedSpeed);
            }
            set
            {
                WriteProperty(() => this.ForcedSpeed, value);
            }
        }
    }


    /// <summary>
    /// Derives from PortControlBaseConfig instead of PortControlTwistConfig and declares PowerDown,
    /// Mdi and AutoNeg itself. As a result, the AutoNeg string in the attributes below matches the
    /// property declared at Order 20 in this class.
    /// </summary>
    public class PortControl1000TConfigV2 : PortControlBaseConfig
    {
        /// <summary>
        /// Order values step by ten from 0 to 90, which leaves gaps. Subclasses append after 90, as
        /// PortControl1000TJumboConfigV2 does with Jumbo at 100.
        /// </summary>
        [Order(0)]
        public bool PowerDown
        {
            get
            {
                return (bool)ReadProperty(() => this.PowerDown);
            }
            set
            {
                WriteProperty(() => this.PowerDown, value);
            }
        }

        /// <summary>
        /// A single PortMDIControl value, tagged ValueRadioButton, takes the place of the separate
        /// AutoMdi and ForcedMdi booleans used by PortControl1000TSfpConfig.
        /// </summary>
        [Order(10)]
        [ValueRadioButton]
        public PortMDIControl Mdi
        {
            get
            {
                return (PortMDIControl)ReadProperty(() => this.Mdi);
            }
            set
            {
                WriteProperty(() => this.Mdi, value);
            }
        }

        /// <summary>
        /// AutoNeg is declared here rather than inherited. It sits at Order 20, ahead of every
        /// property whose enablement depends on it.
        /// </summary>
        [Order(20)]
        public bool AutoNeg
        {
            get
            {
                return (bool)ReadProperty(() => this.AutoNeg);
            }
            set
            {
                WriteProperty(() => this.AutoNeg, value);
            }
        }

        /// <summary>
        /// Each Advertise flag depends on AutoNeg being true. Together they take Orders 30 to 80 in
        /// the sequence 1000, 100, 10, with Fdx before Hdx at each step.
        /// </summary>
        [Order(30)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Fdx, value);
            }
        }

        /// <summary>
        /// Virtual so that PortControl1000TConfigV3 can override it. It is the only virtual
        /// property in this class, so it is the only one a subclass can replace with fixed
        /// behaviour.
        /// </summary>
        [Order(40)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public virtual bool Advertise1000Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Hdx, value);
            }
        }

        [Order(50)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Fdx, value);
            }
        }

        [Order(60)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Hdx, value);
            }
        }

        [Order(70)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Fdx, value);
            }
        }

        [Order(80)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Hdx, value);
            }
        }

        /// <summary>
        /// ForcedSpeed is keyed to AutoNeg false, the opposite of the six Advertise flags, and sits
        /// last at Order 90.
        /// </summary>
        [Order(90)]
        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed1000T ForcedSpeed
        {
            get
            {
                return (PortSpeed1000T)ReadProperty(() => this.ForcedSpeed);
            }
            set
            {
                WriteProperty(() => this.ForcedSpeed, value);
            }
        }
    }

    /// <summary>
    /// Overrides Advertise1000Hdx so that every read returns false and every write is dropped.
    /// Because the base property is virtual, the same holds when the object is used through a
    /// PortControl1000TConfigV2 reference.
    /// </summary>
    public class PortControl1000TConfigV3 : PortControl1000TConfigV2
    {
        [ValueDoNotDisplay]
        public override bool Advertise1000Hdx
        {
            get
            {
                return false;
            }
            // Empty setter: after Advertise1000Hdx = true the getter still returns false, because
            // the value never reaches WriteProperty.
            set
            {
            }
        }
    }

    /// <summary>
    /// Has the PortControlTwistConfig layout of PortControl1000TConfig plus a Jumbo setting, with
    /// no Order attributes, so it does not share the V2 numbering.
    /// </summary>
    public class PortControl1000TJumboConfig : PortControlTwistConfig
    {
        public bool PowerDown
        {
            get
            {
                return (bool)ReadProperty(() => this.PowerDown);
            }
            set
            {
                WriteProperty(() => this.PowerDown, value);
            }
        }

        /// <summary>
        /// Jumbo is declared between PowerDown and the Advertise flags here. The V2 and V3 Jumbo
        /// variants instead place it at Order 100, after ForcedSpeed.
        /// </summary>
        public PortJumbo Jumbo
        {
            get
            {
                return (PortJumbo)ReadProperty(() => this.Jumbo);
            }
            set
            {
                WriteProperty(() => this.Jumbo, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Fdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Hdx, value);
            }
        }

        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed1000T ForcedSpeed
        {
            get
            {
                return (PortSpeed1000T)ReadProperty(() => this.ForcedSpeed);
            }
            set
            {
                WriteProperty(() => this.ForcedSpeed, value);
            }
        }
    }

    /// <summary>
    /// Adds only Jumbo to PortControl1000TConfigV2, so Advertise1000Hdx here is still stored and
    /// can be changed.
    /// </summary>
    public class PortControl1000TJumboConfigV2 : PortControl1000TConfigV2
    {
        /// <summary>
        /// Order 100 places Jumbo after ForcedSpeed, which the base holds at Order 90.
        /// </summary>
        [Order(100)]
        public PortJumbo Jumbo
        {
            get
            {
                return (PortJumbo)ReadProperty(() => this.Jumbo);
            }
            set
            {
                WriteProperty(() => this.Jumbo, value);
            }
        }
    }

    /// <summary>
    /// Inherits from the V3 class, so Advertise1000Hdx reads false and ignores writes here too.
    /// Apart from its base class, it matches PortControl1000TJumboConfigV2.
    /// </summary>
    public class PortControl1000TJumboConfigV3 : PortControl1000TConfigV3
    {
        [Order(100)]
        public PortJumbo Jumbo
        {
            get
            {
                return (PortJumbo)ReadProperty(() => this.Jumbo);
            }
            set
            {
                WriteProperty(() => this.Jumbo, value);
            }
        }
    }

    /// <summary>
    /// SFP variant with AutoMdi and ForcedMdi as two independent booleans and a stored
    /// SfpCompatibility. AutoNeg is declared here at Order 30, after the MDI settings and before
    /// PowerDown.
    /// </summary>
    public class PortControl1000TSfpConfig : PortControlBaseConfig
    {
        /// <summary>
        /// Nothing in this class links AutoMdi and ForcedMdi, so both can be true at once. The V2
        /// SFP class replaces the pair with a single PortMDIControl.
        /// </summary>
        [Order(10)]
        public bool AutoMdi
        {
            get
            {
                return (bool)ReadProperty(() => this.AutoMdi);
            }
            set
            {
                WriteProperty(() => this.AutoMdi, value);
            }
        }

        [Order(20)]
        public bool ForcedMdi
        {
            get
            {
                return (bool)ReadProperty(() => this.ForcedMdi);
            }
            set
            {
                WriteProperty(() => this.ForcedMdi, value);
            }
        }

        /// <summary>
        /// AutoNeg at Order 30 comes before everything keyed to it: the Advertise flags at Orders
        /// 50 to 100 and ForcedSpeed at 110.
        /// </summary>
        [Order(30)]
        public bool AutoNeg
        {
            get
            {
                return (bool)ReadProperty(() => this.AutoNeg);
            }
            set
            {
                WriteProperty(() => this.AutoNeg, value);
            }
        }

        /// <summary>
        /// PowerDown comes after AutoNeg in this class, whereas PortControl1000TSfpConfigV2 lists
        /// it first at Order 10.
        /// </summary>
        [Order(40)]
        public bool PowerDown
        {
            get
            {
                return (bool)ReadProperty(() => this.PowerDown);
            }
            set
            {
                WriteProperty(() => this.PowerDown, value);
            }
        }

        [Order(50)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Fdx, value);
            }
        }

        [Order(60)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Hdx, value);
            }
        }

        [Order(70)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Fdx, value);
            }
        }

        [Order(80)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Hdx, value);
            }
        }

        [Order(90)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Fdx, value);
            }
        }

        [Order(100)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Hdx, value);
            }
        }

        [Order(110)]
        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed1000T ForcedSpeed
        {
            get
            {
                return (PortSpeed1000T)ReadProperty(() => this.ForcedSpeed);
            }
            set
            {
                WriteProperty(() => this.ForcedSpeed, value);
            }
        }

        /// <summary>
        /// Order 115 puts SfpCompatibility after ForcedSpeed at 110 and before SfpModuleTXEnable at
        /// 120 in PortControl1000TSfpConfigV3For6S. Unlike in PortControl1000TSfpConfigV2, the
        /// value here is stored and can be changed.
        /// </summary>
        [Order(115)]
        public PortSfpCompatibility SfpCompatibility
        {
            get
            {
                return (PortSfpCompatibility)ReadProperty(() => this.SfpCompatibility);
            }
            set
            {
                WriteProperty(() => this.SfpCompatibility, value);
            }
        }

    }


    /// <summary>
    /// Not derived from PortControl1000TSfpConfig. It declares its own members in V2 order, with
    /// PowerDown first and Mdi as a single PortMDIControl, and fixes SfpCompatibility.
    /// </summary>
    public class PortControl1000TSfpConfigV2 : PortControlBaseConfig
    {
        [Order(10)]
        public bool PowerDown
        {
            get
            {
                return (bool)ReadProperty(() => this.PowerDown);
            }
            set
            {
                WriteProperty(() => this.PowerDown, value);
            }
        }

        /// <summary>
        /// Tagged ValueRadioButton, as in PortControl1000TConfigV2, in place of the AutoMdi and
        /// ForcedMdi pair of PortControl1000TSfpConfig.
        /// </summary>
        [Order(20)]
        [ValueRadioButton]
        public PortMDIControl Mdi
        {
            get
            {
                return (PortMDIControl)ReadProperty(() => this.Mdi);
            }
            set
            {
                WriteProperty(() => this.Mdi, value);
            }
        }

        [Order(30)]
        public bool AutoNeg
        {
            get
            {
                return (bool)ReadProperty(() => this.AutoNeg);
            }
            set
            {
                WriteProperty(() => this.AutoNeg, value);
            }
        }

        [Order(40)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Fdx, value);
            }
        }

        /// <summary>
        /// Not virtual, which is why PortControl1000TSfpConfigV3 can only hide this property rather
        /// than override it.
        /// </summary>
        [Order(50)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise1000Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise1000Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise1000Hdx, value);
            }
        }

        [Order(60)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Fdx, value);
            }
        }

        [Order(70)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise100Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise100Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise100Hdx, value);
            }
        }

        [Order(80)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Fdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Fdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Fdx, value);
            }
        }

        [Order(90)]
        [ConditionalPropertyEnablement("AutoNeg", true)]
        public bool Advertise10Hdx
        {
            get
            {
                return (bool)ReadProperty(() => this.Advertise10Hdx);
            }
            set
            {
                WriteProperty(() => this.Advertise10Hdx, value);
            }
        }

        /// <summary>
        /// Order 100 with AutoNeg false, the opposite condition from the Advertise flags at Orders
        /// 40 to 90.
        /// </summary>
        [Order(100)]
        [ConditionalPropertyEnablement("AutoNeg", false)]
        public PortSpeed1000T ForcedSpeed
        {
            get
            {
                return (PortSpeed1000T)ReadProperty(() => this.ForcedSpeed);
            }
            set
            {
                WriteProperty(() => this.ForcedSpeed, value);
            }
        }

        /// <summary>
        /// Tagged ValueDoNotDisplay and not backed by storage: reads always give Auto and writes
        /// are discarded, so neither ReadProperty nor WriteProperty is called for it.
        /// </summary>
        [Order(110)]
        [ValueDoNotDisplay]
        public PortSfpCompatibility SfpCompatibility
        {
            get
            {
                return PortSfpCompatibility.Auto;
            }
            set // Keep the built-in fiber compatibility auto
            {
            }
        }

    }

    /// <summary>
    /// Adds Jumbo to the V2 SFP layout and pins Advertise1000Hdx to false.
    /// </summary>
    public class PortControl1000TSfpConfigV3 : PortControl1000TSfpConfigV2
    {
        /// <summary>
        /// Not marked override, because the V2 property is not virtual; this member hides it
        /// instead. Code that holds the object as PortControl1000TSfpConfigV2 still reaches the
        /// base getter and setter, which use ReadProperty and WriteProperty. Only access through
        /// this type reads false and drops writes.
        /// </summary>
        [ValueDoNotDisplay]
        public bool Advertise1000Hdx
        {
            get
            {
                return false;
            }
            // Writes are dropped: after setting true through a PortControl1000TSfpConfigV3
            // reference, the getter here still returns false.
            set
            {
            }
        }

        /// <summary>
        /// Jumbo is the only new stored property in this class.
        /// </summary>
        [Order(100)]
        public PortJumbo Jumbo
        {
            get
            {
                return (PortJumbo)ReadProperty(() => this.Jumbo);
            }
            set
            {
                WriteProperty(() => this.Jumbo, value);
            }
        }
    }

    /// <summary>
    /// Extends PortControl1000TSfpConfig, not PortControl1000TSfpConfigV3. It therefore has the
    /// AutoMdi and ForcedMdi booleans, a stored SfpCompatibility, a stored Advertise1000Hdx and no
    /// Jumbo.
    /// </summary>
    public class PortControl1000TSfpConfigV3For6S : PortControl1000TSfpConfig
    {
        /// <summary>
        /// Order 120 places it after SfpCompatibility at 115, the highest Order in the base class.
        /// </summary>
        [Order(120)]
        public bool SfpModuleTXEnable
        {
            get
            {
                return (bool)ReadProperty(() => this.SfpModuleTXEnable);
            }
            set
            {
                WriteProperty(() => this.SfpModuleTXEnable, value);
            }
        }
    }
}
