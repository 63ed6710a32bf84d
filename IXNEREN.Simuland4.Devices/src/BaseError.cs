/*
 * Base of the configuration comparison errors. Each subclass adds its own string fields, and the
 * shared Description property builds a readable message by testing the runtime type of the
 * instance. Id is a plain integer that callers set and read.
 */
using System;

namespace IXNEREN.Simuland4.Devices
{
    public class BaseError
    {
        /// <summary>
        /// Virtual, so a subclass may supply its own text. The type tests run in order and the
        /// first match wins. Example: a RevisionNotSameError with Revision "5" yields "Version 5 is
        /// not same".
        /// </summary>
        public virtual String Description
        {
            get
            {
                if(this is RevisionNotSameError)
                {
                    RevisionNotSameError er = (RevisionNotSameError)this;
                    return $"Version {er.Revision} is not same";
                }
                else if(this is ConfigNotExistsError)
                {
                    ConfigNotExistsError er= (ConfigNotExistsError)this;
                    return $"Configuration {er.ConfigName} doesn't exist";
                }
                else if(this is ConfigPropNotExistsError)
                {
                    ConfigPropNotExistsError er = (ConfigPropNotExistsError)this;
                    return $"Property {er.PropName} doesn't exist";
                }
                else if(this is MultiBoolsCountMismatchError)
                {
                    MultiBoolsCountMismatchError er= (MultiBoolsCountMismatchError)this;
                    return $"Count {er.ConfigName} doesn't match";
                }
                else if(this is MultiEnumsCountMismatchError)
                {
                    MultiEnumsCountMismatchError er = (MultiEnumsCountMismatchError)this;
                    return $"Count {er.ConfigName} doesn't match";
                }
                else if (this is MultiEnumsTypeMismatchError)
                {
                    MultiEnumsTypeMismatchError er = (MultiEnumsTypeMismatchError)this;
                    return $"Type {er.PropName} doesn't match";
                }
                // Any other subclass, such as ProductNotSameError, falls through to its full type
                // name, which is "IXNEREN.Simuland4.Devices.ProductNotSameError".
                return this.GetType().ToString();
            }
        }
        private int _Id;
        public int Id { get { return _Id; } set { _Id = value; } }
    }
}
