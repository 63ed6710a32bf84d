using IXNEREN.Simuland4.Devices.Migration;
using IXNEREN.Translates;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.Serialization;

namespace IXNEREN.Simuland4.Devices
{
    /// <summary>
    /// Base class for "Configs", hold a "Descriptors" Dictionary to get quickly informations about the Config properties (static, descriptor)
    /// This parents also contains the time gain own buffer, so there are no needs to buffer data twisch
    /// </summary>
    public class BaseConfig : IDependencyConfig, IKey, IMigratable
	{
		/// <summary>
		/// Keyed by property name; GetDescriptor throws KeyNotFoundException for an unknown name.
		/// </summary>
		private Dictionary<string, PropDescriptor> Descriptors;

		/// <summary>
		/// Constructor (most used form)
		/// </summary>
		public BaseConfig() : this(false)
		{ }

		/// <summary>
		/// Constructor 
		/// </summary>
		public BaseConfig(bool disableCache)
		{
			// Descriptors must exist before SetReadCache, which looks each property up.
			CreateDescriptors();
			if (disableCache)
				SetReadCache(false);
		}

        private void CreateDescriptors()
        {
            Descriptors = new Dictionary<string, PropDescriptor>();
            // With new-hidden properties GetProperties returns the same name twice, so the indexer
            // overwrites instead of Add throwing.
            foreach (PropertyInfo prop in this.GetType().GetProperties())
			{
				var descr = new PropDescriptor(prop.Name);
				Descriptors[prop.Name] = descr;
			}
        }

		/// <summary>
		/// Callback to get property values from Hardware
		/// </summary>
		[XmlIgnore]
		public CfgRead ReadFunc { get; set; }

		/// <summary>
		/// Callback to set property values to Hardware
		/// </summary>
		[XmlIgnore]
		public CfgWrite WriteFunc { get; set; }


		/// <summary>
		/// Event handling for NotifyPropertyChanged
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Event OnPropertyChanged
		/// </summary>
		/// <param name="pname"></param>
		protected void OnPropertyChanged(string pname)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pname));
		}


		/// <summary>
		/// Get Name of the Member based on an expression
		/// for example: GetMemberName( () => this.LeftLevel )
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public static string GetMemberName(Expression<Func<object>> e)
		{
			// A value-type property is boxed to object, so the member access sits inside a Convert
			// node.
			if (e.Body is UnaryExpression)
			{
				var member = (e.Body as UnaryExpression).Operand as MemberExpression;
				return member.Member.Name;
			}
			else if (e.Body is MemberExpression)
			{
				var member = e.Body as MemberExpression;
				return member.Member.Name;
			}
			else if (e.Body is MethodCallExpression)
			{
				// Index form: the first argument is a field captured in a closure, and the name
				// becomes "[value]", for example "[3]".
				var body = e.Body as MethodCallExpression;
				var member = body.Arguments[0] as MemberExpression;
				var cexpr = member.Expression as ConstantExpression;
				var targetObject = cexpr.Value;
				var enumValue = targetObject.GetType().GetField(member.Member.Name).GetValue(targetObject);
				return string.Format("[{0}]", enumValue);
			}

			// Unrecognised shapes give an empty name, which GetDescriptor then fails to find.
			return "";
		}


		private PropDescriptor GetDescriptor(string propName)
		{
			return Descriptors[propName];
		}

		/// <summary>
		/// Read a property value (get from descriptor cache of read from connected hardware instance
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public object ReadProperty(Expression<Func<object>> e)
		{
			// Three attempts in all; the first two failures are swallowed and only the third is
			// logged and rethrown.
			for (int x = 0; x < 3; x++)
			{
				try
				{
					return ReadProperty(GetMemberName(e));
				}
				catch (Exception ex)
				{
					if (x == 2)
					{
						Log.Logger?.Fatal(
							"ERROR BaseConfig.ReadProperty:\nConfig: {TypeName}, Property: {MemberName}",
							GetType().Name, GetMemberName(e));
						// Rethrowing with throw ex resets the stack trace to this point.
						throw ex;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Read a property value (get from descriptor cache of read from connected hardware instance
		/// </summary>
		/// <param name="pname"></param>
		/// <returns></returns>
		public object ReadProperty(string pname)
		{
			PropDescriptor desc = GetDescriptor(pname);
			// The callback is copied to a local so a concurrent reset to null cannot strike
			// between the test and the call.
			CfgRead readFunc = ReadFunc;
			// A cached null always counts as a miss, so a callback that returns null is called
			// again on every read.
			if (desc.DisableReadCache || desc.Value == null)
			{
				if (readFunc != null)
					desc.Value = readFunc(this, desc);
			}
			return desc.Value;
		}

		/// <summary>
		/// Write a property value (to Hardware result is stored back to descriptor cache)
		/// </summary>
		/// <param name="e"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public void WriteProperty(Expression<Func<object>> e, object val)
		{
			WriteProperty(GetMemberName(e), val);
		}

		/// <summary>
		/// Write a property value (to Hardware result is stored back to descriptor cache)
		/// </summary>
		/// <param name="pname"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public void WriteProperty(string pname, object val)
		{
			PropDescriptor desc = GetDescriptor(pname);
			CfgWrite writeFunc = WriteFunc;
			// The cache is updated even without a callback, so unconnected copies still hold
			// written values.
			if (writeFunc != null)
				writeFunc(this, desc, val);
			desc.Value = val;
			OnPropertyChanged(pname);
		}

		/// <summary>
		/// Copy avalibale Property values from another Instance
		/// </summary>
		/// <param name="f"></param>
		public void CopyFrom(BaseConfig f, bool skipErrors = false)
		{
			foreach (PropertyInfo pi in this.GetType().GetProperties())
			{
				try
				{
					// Callbacks are never copied, so the destination keeps its own hardware
					// binding.
					if (pi.Name.Equals(GetMemberName(() => this.ReadFunc)))
						continue;
					if (pi.Name.Equals(GetMemberName(() => this.WriteFunc)))
						continue;
					if (!pi.CanRead || !pi.CanWrite)
						continue;
					if (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0)
						continue;

					// Reading from f may call f's hardware callback; writing to this may call this
					// one's.
					object val = pi.GetValue(f, null);
					// Cloneable values are cloned so both configs do not share one mutable object.
					if (val is ICloneable)  // make real copy
						val = (val as ICloneable).Clone();
					pi.SetValue(this, val, null);
				}
				catch (Exception ex)
				{
					// With skipErrors, a failing property is skipped and the rest are still
					// copied.
					if (!skipErrors)
						throw ex;
				}
			}
		}
		
		
		/// <summary>
		/// returns a split list of all values based on descriptros
		/// </summary>
		/// <returns></returns>
		public List<KeyValuePair<string, object>> SnapshotSchema()
		{
			var ret = new List<KeyValuePair<string, object>>();
			foreach (PropertyInfo pi in this.GetType().GetProperties())
			{
				if (pi.Name.Equals(nameof(BaseConfig.ReadFunc), StringComparison.Ordinal)) continue;
				if (pi.Name.Equals(nameof(BaseConfig.WriteFunc), StringComparison.Ordinal)) continue;
				if (!pi.CanRead || !pi.CanWrite) continue;
				if (pi.GetCustomAttributes(typeof(ValueDoNotDisplayAttribute), true).Length > 0) continue;

				// Only cached values are captured, so this never calls the hardware.
				if (!Descriptors.TryGetValue(pi.Name, out var desc)) continue;

				object value = desc.Value;
				if (value == null)
				{
					// An uncached port array is filled from a copy of its template, so it shows up
					// with its default shape.
					if (desc.Template is MultiBools mby)
						value = new MultiBools(mby);
					else if (desc.Template is MultiEnums mey)
						value = new MultiEnums(mey);
				}

				// Other properties that were never read or written are left out of the snapshot.
				if (value != null)
					ret.Add(new KeyValuePair<string, object>(pi.Name, value));
			}

			return ret;
		}

		/// <summary>
		/// Set the read (caching) Flag
		/// </summary>
		/// <param name="en"></param>
		public void SetReadCache(Expression<Func<object>> e, bool en)
		{
			GetDescriptor(GetMemberName(e)).DisableReadCache = !en;
		}

		/// <summary>
		/// Set the read (caching) Flag for all values
		/// </summary>
		/// <param name="en"></param>
		public void SetReadCache(bool en)
		{
			foreach (PropertyInfo pi in this.GetType().GetProperties())
				GetDescriptor(pi.Name).DisableReadCache = !en;
		}

		/// <summary>
		/// Write cached value without call the callback!
		/// </summary>
		/// <param name="pname"></param>
		/// <param name="e"></param>
		public void SetCacheValue(string pname, object value)
		{
			PropDescriptor desc = GetDescriptor(pname);
            // GetDescriptor throws on an unknown name rather than returning null, so this check
            // never skips.
            if (desc != null)
                desc.Value = value;
        }

		/// <summary>
		/// Clear all cached Values (create an emty value structure without values)
		/// </summary>
		public void ClearCache()
		{
			foreach (PropertyInfo pi in this.GetType().GetProperties())
			{
				GetDescriptor(pi.Name).Value = null;
			}
		}

		/// <summary>
		/// Write Template value for Ports in cache
		/// </summary>
		/// <param name="pname"></param>
		/// <param name="e"></param>
		public void SetTemplate(Expression<Func<object>> e, object tmp)
		{
			GetDescriptor(GetMemberName(e)).Template = tmp;
		}

		/// <summary>
		/// Make a exact copy of the thistroy values (filter and so on)
		/// </summary>
		/// <returns></returns>
		public BaseConfig CreateCopy()
		{
			// MemberwiseClone would share the descriptor dictionary, so each descriptor is copied
			// separately.
			BaseConfig ret = (BaseConfig)this.MemberwiseClone();
			ret.Descriptors = new Dictionary<string, PropDescriptor>();
			foreach (var desc in this.Descriptors)
				ret.Descriptors[desc.Key] = desc.Value.CreateCopy();

			// These are cleared so writes to the copy never reach the hardware.
			ret.ReadFunc = null;  // CreateCopy should not be connected (no callback)
			ret.WriteFunc = null;

			return ret;
		}

		/// <summary>
		/// Make a exact copy of the thistroy values (filter and so on)
		/// without persitant Cache
		/// </summary>
		/// <returns></returns>
		public BaseConfig CreateEmptyCopy()
		{
			BaseConfig ret = CreateCopy();
			ret.ClearCache();
			return ret;
		}


		/// <summary>
		/// Make a new instance of the config (ports are same)
		/// </summary>
		/// <returns></returns>
		public BaseConfig CreateNew()
		{
			return CreateNew(false);
		}

		/// <summary>
		/// Make a new instance of the config (ports are same)
		/// </summary>
		/// <returns></returns>
		public BaseConfig CreateNew(bool disableCache)
		{
			// New descriptors give empty values and default flags; only the templates are carried
			// over below.
			BaseConfig ret = (BaseConfig)this.MemberwiseClone();
			ret.CreateDescriptors();

			ret.ReadFunc = null;  // CreateCopy should not be connected (no callback)
			ret.WriteFunc = null;

			if (disableCache)
				ret.SetReadCache(false);

			// We have to copy the templates here!
			foreach (var desc in this.Descriptors)
				ret.Descriptors[desc.Key].Template = desc.Value.Template;

			return ret;
		}

		/// <summary>
		/// Test if all cache values are empty (never read or written)
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			bool empty = true;
			foreach (var desc in Descriptors)
			{
				// A single cached non-null value makes the config count as non-empty.
				if (Descriptors[desc.Key].Value != null)
					empty = false;
			}
			return empty;
		}

		/// <summary>
		/// Unique Key to identify an Instance
		/// </summary>
		[ValueDoNotDisplay]
		public virtual string Key => $"{GetType().Name}";

		/// <summary>
		/// Copies all migratable property values from the source config instance in the context cache
		/// to this (destination) instance.
		/// </summary>
		public virtual void MigrateFrom(MigrationContext context,
			List<KeyValuePair<string, object>> destCacheEntry)
		{
			// Nothing happens if there is no source key or it has no cached entry in the source
			// file.
			if (context.SourceKey == null) return;
			if (!context.SourceFileCache.ContainsKey(context.SourceKey)) return;

			var srcEntry = context.SourceFileCache[context.SourceKey];

			// Delta lists the properties the user changed; a change that cannot be carried over is
			// reported as Changed rather than Missing.
			bool hasDelta = context.Delta.ContainsKey(context.SourceKey);

			foreach (var srcProp in srcEntry)
			{
				bool isChanged = hasDelta &&
					context.Delta[context.SourceKey].Any(p => string.Equals(p.Key, srcProp.Key, StringComparison.Ordinal));

				MigrateProperty(context, destCacheEntry, srcProp, isChanged);
			}
		}

		/// <summary>
		/// Migrates a single property. Dispatches to the port-mapping path for port-control
		/// and MultiBools/MultiEnums properties when port info is available.
		/// </summary>
		protected void MigrateProperty(MigrationContext context,
			List<KeyValuePair<string, object>> destCacheEntry,
			KeyValuePair<string, object> srcProp, bool isChanged)
		{
			// Properties excluded by MigrationSafety are dropped without a report entry.
			if (!MigrationSafety.IsPropertyMigratable(GetType().GetProperty(srcProp.Key), out var skipReason))
				return;

			if (!Descriptors.ContainsKey(srcProp.Key))
			{
				context.Report.Add(CreateReportEntry(isChanged ? ReportCategory.Critical : ReportCategory.Info,
					context.SourceKey, srcProp.Key, TM_Text.MigrationDetailPropertyNotAvailable,
					srcProp.Value, null));
				return;
			}

			// Only values already present in the destination cache can be replaced; they are
			// replaced at the same index, keeping the order.
			var dstIdx = destCacheEntry.FindIndex(p => string.Equals(p.Key, srcProp.Key, StringComparison.Ordinal));
			if (dstIdx < 0)
			{
				context.Report.Add(CreateReportEntry(isChanged ? ReportCategory.Critical : ReportCategory.Info,
					context.SourceKey, srcProp.Key, TM_Text.MigrationDetailPropertyNotInCache,
					srcProp.Value, null));
				return;
			}

			var dstValue = destCacheEntry[dstIdx].Value;

			// If we have port info from the file, prefer port-level migration (even for
			// properties without [PortControl] attributes, e.g. MultiEnums sender/receiver).
			if (context.PortMapping?.SourcePortInfo != null && context.PortMapping?.DestPortInfo != null)
			{
				// Port-level migration takes over when it applies; otherwise this falls through to
				// a plain copy.
				if (TryMigratePortProperty(context, destCacheEntry, dstIdx, srcProp, GetType().GetProperty(srcProp.Key), isChanged))
					return;
			}

			// Values of the wrong type or count are not copied; the destination keeps its value
			// and the reason is reported.
			if (!MigrationSafety.IsValueSafeToCopy(srcProp.Value, dstValue, out var unsafeReason))
			{
				var safetyDetail = TranslateSafetyReason(srcProp.Value, dstValue);
				context.Report.Add(CreateReportEntry(isChanged ? ReportCategory.Critical : ReportCategory.Info,
					this.Key, srcProp.Key, safetyDetail, srcProp.Value, dstValue));
				return;
			}

			// This is checked before the overwrite so the report can still show the old
			// destination value.
			var nameMismatch = MigrationSafety.CheckNameMismatch(srcProp.Value, dstValue);

			destCacheEntry[dstIdx] = new KeyValuePair<string, object>(srcProp.Key, srcProp.Value);

			if (nameMismatch != null)
			{
				var mismatchDetail = TranslateNameMismatch(srcProp.Value, dstValue);
				var nameEntry = CreateReportEntry(ReportCategory.Warning, this.Key, srcProp.Key,
					mismatchDetail, srcProp.Value, dstValue);
				context.Report.Add(nameEntry);
			}

			context.Report.Add(CreateReportEntry(ReportCategory.Migrated, this.Key, srcProp.Key,
				null, srcProp.Value, dstValue));
		}

		/// <summary>
		/// Tries port-level migration. Handles [PortControl] int properties and [PortArray] MultiBools/MultiEnums.
		/// Uses source/dest defaults (from network discovery) as reference for 1:1 remap.
		/// </summary>
		private bool TryMigratePortProperty(MigrationContext context,
			List<KeyValuePair<string, object>> destCacheEntry, int dstIdx,
			KeyValuePair<string, object> srcProp, PropertyInfo pi, bool isChanged)
		{
			var dstValue = destCacheEntry[dstIdx].Value;
			var srcPortInfo = context.PortMapping.SourcePortInfo;
			var dstPortInfo = context.PortMapping.DestPortInfo;

			// [PortControl] int scalar (routing index)
			if (pi != null && pi.GetCustomAttribute<PortControlAttribute>() != null
				&& srcProp.Value is int portIndex)
			{
				// The remapped value is stored even when remapping fails, with the report category
				// set by ok.
				var ok = PortValueRemapper.TryRemapPortIndex(portIndex, srcPortInfo, dstPortInfo,
					dstValue, out var remapped, out var reason);
				destCacheEntry[dstIdx] = new KeyValuePair<string, object>(srcProp.Key, remapped);
				context.Report.Add(CreateReportEntry(ok ? ReportCategory.Migrated : (isChanged ? ReportCategory.Critical : ReportCategory.Info),
					this.Key, srcProp.Key, reason,
					srcProp.Value, dstValue));
				return true;
			}

			// [PortArray] MultiBools
			if (srcProp.Value is MultiBools srcMB)
			{
				// The source default may be null when no default cache exists for the source key.
				var srcDefault = FindSourceDefault<MultiBools>(context, srcProp.Key);
				// If the destination is not MultiBools, this falls through, and the generic path
				// then reports a type mismatch.
				if (dstValue is MultiBools dstMB)
				{
					var remapped = PortValueRemapper.RemapMultiBools(srcMB, srcDefault, dstMB,
						this.Key, srcProp.Key, out var reports);
					destCacheEntry[dstIdx] = new KeyValuePair<string, object>(srcProp.Key, remapped);
					SetDisplayNames(reports);
					context.Report.AddRange(reports);
					// A summary entry such as "8 to 4" ports follows the per-port reports.
					context.Report.Add(CreateReportEntry(ReportCategory.Migrated, this.Key, srcProp.Key,
						string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortsReconstructed,
							srcMB.Count, dstMB.Count),
						srcProp.Value, dstValue));
					return true;
				}
			}

			// [PortArray] MultiEnums
			if (srcProp.Value is MultiEnums srcME)
			{
				var srcDefault = FindSourceDefault<MultiEnums>(context, srcProp.Key);
				if (dstValue is MultiEnums dstME)
				{
					var remapped = PortValueRemapper.RemapMultiEnums(srcME, srcDefault, dstME,
						this.Key, srcProp.Key, out var reports);
					destCacheEntry[dstIdx] = new KeyValuePair<string, object>(srcProp.Key, remapped);
					SetDisplayNames(reports);
					context.Report.AddRange(reports);
					context.Report.Add(CreateReportEntry(ReportCategory.Migrated, this.Key, srcProp.Key,
						string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailPortsReconstructed,
							srcME.Count, dstME.Count),
						srcProp.Value, dstValue));
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Finds a source default (MultiBools or MultiEnums) for a config property name in the source default cache.
		/// </summary>
		private T FindSourceDefault<T>(MigrationContext context, string propertyName) where T : class
		{
			// A null result means the remapper has no source reference for the original port
			// layout.
			if (context.SourceKey == null || context.SourceDefaultCache == null)
				return null;

			if (!context.SourceDefaultCache.ContainsKey(context.SourceKey))
				return null;

			var defaults = context.SourceDefaultCache[context.SourceKey];
			foreach (var prop in defaults)
			{
				if (string.Equals(prop.Key, propertyName, StringComparison.Ordinal) && prop.Value is T typed)
					return typed;
			}
			return null;
		}

		/// <summary>
		/// Sets ConfigDisplayName on all migration report entries in the list.
		/// </summary>
		private void SetDisplayNames(List<MigrationReportEntry> reports)
		{
			var name = MigrationValueFormatter.FormatConfigDisplayName(this);
			foreach (var r in reports)
				r.ConfigDisplayName = name;
		}

		/// <summary>
		/// Creates a report entry with display names and formatted value strings.
		/// </summary>
		private MigrationReportEntry CreateReportEntry(ReportCategory category,
			string configKey, string propertyName, string detail,
			object srcValue, object dstValue)
		{
			var entry = new MigrationReportEntry(category, configKey, propertyName, detail);
			entry.ConfigDisplayName = MigrationValueFormatter.FormatConfigDisplayName(this);
			if (propertyName != null)
				entry.PropertyDisplayName = CfgTranslate.ConfigProperty(this, propertyName);
			entry.SourceValueText = MigrationValueFormatter.Format(srcValue);
			entry.DestValueText = MigrationValueFormatter.Format(dstValue);
			return entry;
		}

		/// <summary>
		/// Translates a safety reason string into the active culture language.
		/// </summary>
		private static string TranslateSafetyReason(object srcValue, object dstValue)
		{
			if (!MigrationSafety.IsTypeCompatible(srcValue, dstValue))
				return string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailTypeMismatch,
					srcValue?.GetType().Name ?? "null", dstValue?.GetType().Name ?? "null");

			// Types that are compatible but not arrays report a count of zero.
			var srcCount = srcValue is MultiBools mb ? mb.Count : srcValue is MultiEnums me ? me.Count : 0;
			var dstCount = dstValue is MultiBools db ? db.Count : dstValue is MultiEnums de ? de.Count : 0;
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailCountMismatch, srcCount, dstCount);
		}

		/// <summary>
		/// Translates a name-mismatch string into the active culture language.
		/// </summary>
		private static string TranslateNameMismatch(object srcValue, object dstValue)
		{
			// Find the first mismatching port name and format it via the translation template
			if (srcValue is MultiBools srcMB && dstValue is MultiBools dstMB)
			{
				// Only the shared length is compared; names missing on either side are not treated
				// as a mismatch.
				for (int i = 0; i < srcMB.Count && i < dstMB.Count; i++)
				{
					if (srcMB[i].Name != null && dstMB[i].Name != null &&
						!string.Equals(srcMB[i].Name, dstMB[i].Name, StringComparison.OrdinalIgnoreCase))
					{
						return string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailNameMismatch, i, srcMB[i].Name, dstMB[i].Name);
					}
				}
			}
			if (srcValue is MultiEnums srcME && dstValue is MultiEnums dstME)
			{
				for (int i = 0; i < srcME.Count && i < dstME.Count; i++)
				{
					if (srcME[i].Name != null && dstME[i].Name != null &&
						!string.Equals(srcME[i].Name, dstME[i].Name, StringComparison.OrdinalIgnoreCase))
					{
						return string.Format(System.Globalization.CultureInfo.InvariantCulture, TM_Text.MigrationDetailNameMismatch, i, srcME[i].Name, dstME[i].Name);
					}
				}
			}
			// If no differing name is found, a generic "not available" text is returned.
			return TM_Text.MigrationDetailPropertyNotAvailable;
		}

		/// <summary>
		/// List of Configs there are "depended" on this Config
		/// </summary>
		public IList<KeyValuePair<IDependencyConfig, PropertyInfo>> DependencyItems { get; set; }
    }

	/// <summary>
	/// base Class for IP based (Layer 2 Received) Configs
	/// </summary>
	public class BasicBaseConfig : BaseConfig
	{ }
}
