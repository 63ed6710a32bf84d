using System;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Attribut für den Standardwert einer Wertschrittweite.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class ValueStepAttribute : ValueIncValueAttribute
    {
        /// <summary>
        /// Konstruktor des Schrittwertattributes.
        /// </summary>
        /// <param name="step">Schrittweite.</param>
        public ValueStepAttribute(int step)
            : base(step)
        {
            // The step is kept twice, as StepValue here and as IncValue in the base, and both
            // start equal; setting one later does not update the other.
            StepValue = step;
            // Null bounds mean no range was given; only the three-argument constructor sets them.
            MinValue = null;
            MaxValue = null;
        }

        /// <summary>
        /// Konstruktor des Schrittwertattributes.
        /// </summary>
        /// <param name="step">Schrittweite.</param>
        /// <param name="minValue">Minimalwert.</param>
        /// <param name="maxValue">Maximalwert.</param>
        public ValueStepAttribute(int step, int minValue, int maxValue)
            : this(step)
        {
            // Runs after the one-argument constructor, so the nulls set there are overwritten
            // here.
            MinValue = minValue;
            MaxValue = maxValue;                
        }

        /// <summary>
        /// Wert der Schrittweite.
        /// </summary>
        public int StepValue { get; set; }

        /// <summary>
        /// Minimalwert.
        /// </summary>
        public int? MinValue { get; set; }

        /// <summary>
        /// Maximalwert.
        /// </summary>
        public int? MaxValue { get; set; }
    }
}
