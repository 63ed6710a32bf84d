/*
 * Keeps a settings object's values in a name-keyed dictionary and raises PropertyChanged when a
 * stored value actually changes. Properties are named either by a string or by a lambda such as ()
 * => Foo, which GetMemberName turns into the key before the dictionary is accessed. Clone copies
 * shallowly and shares the dictionary with the copy. CreateCopy gives the copy its own dictionary
 * and clones any ICloneable values. CopyFromSettings copies public properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace IXNEREN.Simuland4.Devices; 

public class Setting : ICloneable, INotifyPropertyChanged, INotifyPropertyChanging {
	/// <summary>
	/// Backing store for ReadProperty and WriteProperty; an object and its Clone share it, but a
	/// CreateCopy gets a new one.
	/// </summary>
	private Dictionary<string, object> PropData = new Dictionary<string, object>();
	public event PropertyChangedEventHandler PropertyChanged;
	protected void OnPropertyChanged(Expression<Func<object>> e) {
		OnPropertyChanged(GetMemberName(e));
	}

	protected void OnPropertyChanged(string pname) {
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pname));
	}

	public event PropertyChangingEventHandler PropertyChanging;
	protected void OnPropertyChanging(Expression<Func<object>> e) {
		OnPropertyChanging(GetMemberName(e));
	}

	protected void OnPropertyChanging(string pname) {
		this.PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(pname));
	}

	public object Clone() {
		return MemberwiseClone();
	}

	public virtual Setting CreateCopy() {
		Setting setting = (Setting)MemberwiseClone();
		setting.PropData = new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> propDatum in PropData) {
			if (propDatum.Value is ICloneable) {
				setting.PropData[propDatum.Key] = (propDatum.Value as ICloneable).Clone();
			}
			else {
				setting.PropData[propDatum.Key] = propDatum.Value;
			}
		}
		return setting;
	}

	public virtual void CopyFromSettings(Setting s) {
		// The properties come from this object's runtime type, so s must be of that type or
		// derived from it, or GetValue throws. Each property setter runs.
		PropertyInfo[] properties = GetType().GetProperties();
		foreach (PropertyInfo propertyInfo in properties) {
			if (propertyInfo.CanRead && propertyInfo.CanWrite) {
				object value = propertyInfo.GetValue(this, null);
				object value2 = propertyInfo.GetValue(s, null);
				propertyInfo.SetValue(this, value2, null);
			}
		}
	}

	/// <summary>
	/// Example: () =&gt; Speed gives "Speed". For a value-type property the body is a boxing
	/// Convert, which the first branch unwraps. A call such as () =&gt; Items[i] with a captured
	/// local i = 3 gives "[3]". Any other expression gives an empty string.
	/// </summary>
	public static string GetMemberName(Expression<Func<object>> e) {
		if (e.Body is UnaryExpression) {
			return ((e.Body as UnaryExpression).Operand as MemberExpression).Member.Name;
		}
		if (e.Body is MemberExpression) {
			return (e.Body as MemberExpression).Member.Name;
		}
		if (e.Body is MethodCallExpression) {
			MemberExpression memberExpression = (e.Body as MethodCallExpression).Arguments[0] as MemberExpression;
			object value = (memberExpression.Expression as ConstantExpression).Value;
			object value2 = value.GetType().GetField(memberExpression.Member.Name).GetValue(value);
			return string.Format("[{0}]", value2);
		}
		return "";
	}

	public object ReadProperty(Expression<Func<object>> e) {
		return ReadProperty(GetMemberName(e));
	}

	public void WriteProperty(Expression<Func<object>> e, object val) {
		WriteProperty(GetMemberName(e), val);
	}

	/// <summary>
	/// A missing name reads as null, the same as a stored null.
	/// </summary>
	private object ReadProperty(string pname) {
		object result = null;
		if (PropData.ContainsKey(pname)) {
			result = PropData[pname];
		}
		return result;
	}

	/// <summary>
	/// Always stores the value, then raises PropertyChanged only if null-ness changed, or if both
	/// values are non-null and unequal by Equals. For example, 5 then 5 raises nothing, while 5
	/// then 6, or null then 5, raises once. PropertyChanging is not raised here.
	/// </summary>
	public void WriteProperty(string pname, object val) {
		object obj = null;
		if (PropData.ContainsKey(pname)) {
			obj = PropData[pname];
		}
		PropData[pname] = val;
		if (obj != null && val == null) {
			OnPropertyChanged(pname);
		}
		else if (obj == null && val != null) {
			OnPropertyChanged(pname);
		}
		if (obj != null && val != null && !obj.Equals(val)) {
			OnPropertyChanged(pname);
		}
	}
}
