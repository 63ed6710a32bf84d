/*
 * Describes how one source config was paired with a destination config, or that one side was left
 * without a partner. The factory methods set Kind and CommonAncestor together. Exact takes the
 * source's runtime type as the ancestor, and for Inherited the caller supplies both the ancestor
 * and the kind. The one-sided cases use Unmatched with a null ancestor.
 */
using System;

namespace IXNEREN.Simuland4.Devices.Migration
{
    public class ConfigMatch
    {
        public ConfigMatch(BaseConfig source, BaseConfig destination, Type commonAncestor, MatchType kind)
        {
            Source = source;
            Destination = destination;
            CommonAncestor = commonAncestor;
            Kind = kind;
        }

        public BaseConfig Source { get; }
        public BaseConfig Destination { get; }
        public Type CommonAncestor { get; }
        public MatchType Kind { get; }

        public bool IsMatched => Kind != MatchType.Unmatched;
        /// <summary>
        /// Both one-sided flags need the other side to be null, so an Unmatched match with both
        /// sides set, or with both null, reports false for each.
        /// </summary>
        public bool IsSourceOnly => Kind == MatchType.Unmatched && Source != null && Destination == null;
        public bool IsDestOnly => Kind == MatchType.Unmatched && Destination != null && Source == null;

        public static ConfigMatch Exact(BaseConfig source, BaseConfig destination)
        {
            // The source must not be null, because its runtime type becomes the common ancestor.
            return new ConfigMatch(source, destination, source.GetType(), MatchType.Exact);
        }

        public static ConfigMatch Inherited(BaseConfig source, BaseConfig destination, Type commonAncestor, MatchType direction)
        {
            return new ConfigMatch(source, destination, commonAncestor, direction);
        }

        public static ConfigMatch SourceOnly(BaseConfig source)
        {
            return new ConfigMatch(source, null, null, MatchType.Unmatched);
        }

        public static ConfigMatch DestOnly(BaseConfig destination)
        {
            return new ConfigMatch(null, destination, null, MatchType.Unmatched);
        }
    }
}
