/*
 * A window for comparing two firmware versions of one chosen product. The product comes from a
 * combo box bound to CurrentDevice, and the two versions are typed as numbers. On the button
 * click, both virtual devices are built. The window then shows which config types exist on only
 * one side, and for config types on both sides whose instance counts differ, the count on each
 * side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DeviceGenerator;
using IXNEREN.Simuland4.Devices;

namespace IXNEREN.Simuland4.Forms
{
	public partial class CompareFwVersion : INotifyPropertyChanged
	{
		#region Fields

		private ProductIxneren _currentDevice;

		#endregion

		#region Properties

		/// <summary>
		/// Raises PropertyChanged on every set, even if the value is unchanged, so the bound combo
		/// box and any dependents refresh.
		/// </summary>
		public ProductIxneren CurrentDevice
		{
			get => _currentDevice;
			set
			{
				_currentDevice = value;
				DoPropertyChanged(nameof(CurrentDevice));
			}
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		private void DoPropertyChanged(string pn)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pn));
		}

		public CompareFwVersion()
		{
			this.InitializeComponent();
			DataContext = this;
			// Offers every ProductIxneren value; the combo box selection binds to CurrentDevice.
			devList.ItemsSource = Enum.GetValues(typeof(ProductIxneren)).Cast<ProductIxneren>();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Convert.ToInt32 throws on text that is not a whole number, so both version boxes
			// must hold numbers before the click.
			var left = DeviceIxneren.GetVirtualDevice(CurrentDevice, Convert.ToInt32(leftVer.Text));
			var right = DeviceIxneren.GetVirtualDevice(CurrentDevice, Convert.ToInt32(rightVer.Text));

			// Because the comparer matches by runtime type, Except yields one config per type
			// found only on this side, not every instance.
			var notContainedLeft = left.Configs.Except(right.Configs, new BaseConfigComparer());
			var notContainedRight = right.Configs.Except(left.Configs, new BaseConfigComparer());

			// Grouping by runtime type gives each side a count per config type for the count
			// comparison below.
			var grpbyleft = left.Configs.GroupBy(a => a.GetType()).ToList();
			var grpbyright = right.Configs.GroupBy(a => a.GetType()).ToList();

			onlyLeft.ItemsSource = notContainedLeft;
			onlyRight.ItemsSource = notContainedRight;

			var leftcnt = new List<string>();
			var rightcnt = new List<string>();

			foreach (var leftGroup in grpbyleft)
			{
				// GroupBy keys are distinct, so at most one right group matches. Types missing on
				// the right were already listed by Except and are skipped here.
				var rightGrp = grpbyright.SingleOrDefault(x => x.Key.Equals(leftGroup.Key));
				if (rightGrp == null) continue;
				// Example: left has 3 configs of type A and right has 2, so "A: 3" goes to the
				// left list and "A: 2" to the right list. Equal counts add nothing.
				if (leftGroup.Count() == rightGrp.Count()) continue;
				leftcnt.Add(leftGroup.Key + ": " + leftGroup.Count());
				rightcnt.Add(leftGroup.Key + ": " + rightGrp.Count());
			}

			left_Cnt.ItemsSource = leftcnt;
			right_Cnt.ItemsSource = rightcnt;
		}

		#region Class BaseConfigComparer

		/// <summary>
		/// Treats two configs as equal exactly when they have the same runtime type, whatever their
		/// values.
		/// </summary>
		private class BaseConfigComparer : IEqualityComparer<BaseConfig>
		{
			public bool Equals(BaseConfig x, BaseConfig y)
			{
				if (x.GetType() == y.GetType())
					return true;

				return false;
			}

			public int GetHashCode(BaseConfig obj)
			{
				// A constant hash puts every config in one bucket, so Except relies on Equals,
				// meaning the type match, alone.
				return 0;
			}
		}
		#endregion
	}
}
