/*
 * Configuration models for a port's ATU settings, where each property keeps its value through the
 * inherited ReadProperty and WriteProperty calls rather than in a field of its own.
 * PortAtu6097Config defines the shared set, and the 6393 and V065 classes reuse it by inheritance.
 * The V065 variants only re-tag PortAssociation with ValueDoNotDisplay and keep the same storage
 * calls. PortAtuBbConfig repeats three of those settings without PortAssociation.
 */
namespace IXNEREN.Simuland4.Devices
{
    public class PortAtu6097Config : PortAtuBaseConfig
    {
        /// <summary>
        /// Virtual so the V065 subclasses can override it. The getter casts ReadProperty's result
        /// to MultiBools, so whatever is stored for this property must be of that type.
        /// </summary>
        public virtual MultiBools PortAssociation
        {
            get
            {
                return (MultiBools)ReadProperty(() => this.PortAssociation);
            }
            set
            {
                WriteProperty(() => this.PortAssociation, value);
            }
        }

        public bool LearnDisable
        {
            get
            {
                return (bool)ReadProperty(() => this.LearnDisable);
            }
            set
            {
                WriteProperty(() => this.LearnDisable, value);
            }
        }

        public bool MapUsingDa
        {
            get
            {
                return (bool)ReadProperty(() => this.MapUsingDa);
            }
            set
            {
                WriteProperty(() => this.MapUsingDa, value);
            }
        }

        public PortAtu6097EgressMode EgressMode
        {
            get
            {
                return (PortAtu6097EgressMode)ReadProperty(() => this.EgressMode);
            }
            set
            {
                WriteProperty(() => this.EgressMode, value);
            }
        }
    }


    public class PortAtu6097ConfigV065 : PortAtu6097Config
    {
        /// <summary>
        /// Only the ValueDoNotDisplay tag is new here. The getter and setter pass the same property
        /// lambda as the base, so reads and writes behave as they do in PortAtu6097Config.
        /// </summary>
        [ValueDoNotDisplay]
        public override MultiBools PortAssociation
        {
            get
            {
                return (MultiBools)ReadProperty(() => this.PortAssociation);
            }
            set
            {
                WriteProperty(() => this.PortAssociation, value);
            }
        }
    }


    /// <summary>
    /// Declares nothing of its own, so it has exactly the four properties of PortAtu6097Config,
    /// including the virtual PortAssociation.
    /// </summary>
    public class PortAtu6393Config : PortAtu6097Config
    {
    }


    public class PortAtu6393ConfigV065 : PortAtu6393Config
    {
        [ValueDoNotDisplay]
        public override MultiBools PortAssociation
        {
            get
            {
                return (MultiBools)ReadProperty(() => this.PortAssociation);
            }
            set
            {
                WriteProperty(() => this.PortAssociation, value);
            }
        }
    }


    public class PortAtuBaseConfig : PortBaseConfig
    {
    }


    /// <summary>
    /// Declares the same LearnDisable, MapUsingDa and EgressMode as PortAtu6097Config, reusing
    /// PortAtu6097EgressMode. Because it derives from PortAtuBaseConfig, it has no PortAssociation
    /// and cannot be used where a PortAtu6097Config is expected.
    /// </summary>
    public class PortAtuBbConfig : PortAtuBaseConfig
    {
        public bool LearnDisable
        {
            get
            {
                return (bool)ReadProperty(() => this.LearnDisable);
            }
            set
            {
                WriteProperty(() => this.LearnDisable, value);
            }
        }

        public bool MapUsingDa
        {
            get
            {
                return (bool)ReadProperty(() => this.MapUsingDa);
            }
            set
            {
                WriteProperty(() => this.MapUsingDa, value);
            }
        }

        public PortAtu6097EgressMode EgressMode
        {
            get
            {
                return (PortAtu6097EgressMode)ReadProperty(() => this.EgressMode);
            }
            set
            {
                WriteProperty(() => this.EgressMode, value);
            }
        }
    }
}
