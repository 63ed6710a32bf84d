using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// The property is editable only while the property PropertyName of the same config holds one
    /// of the given values (or none of them, with InvertConditionResult). A property may carry
    /// several of these; by default it is enabled only when every condition holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ConditionalPropertyEnablementAttribute : Attribute
    {
        private readonly object[] _values;

        public ConditionalPropertyEnablementAttribute(string propertyName, params object[] values)
        {
            PropertyName = propertyName;
            _values = values;
            ReevaluationLogic = ConditionalProperty_ReevaluationLogic.AND;
        }

        public string PropertyName { get; private set; }

        public bool InvertConditionResult { get; set; }

        public ConditionalProperty_ReevaluationLogic ReevaluationLogic { get; set; }

        public IEnumerable<T> GetValuesAs<T>()
        {
            return _values.Cast<T>();
        }

        public T GetSingeValueAs<T>()
        {
            return (T)_values.Single();
        }
    }
}
