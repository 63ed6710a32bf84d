using System.Windows.Controls;

namespace IXNEREN.Simuland4.Images
{
	/// <summary>
	/// Interaction logic for UnknownMiniature.xaml
	/// </summary>
	public partial class UnknownMiniature : UserControl
	{
		/// <summary>
		/// Placeholder control whose XAML holds only an empty grid.
		/// </summary>
		public UnknownMiniature()
		{
			this.InitializeComponent();
		}
	}
}
