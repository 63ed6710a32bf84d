/*
 * An About window that hands hyperlink navigation requests to its view model's
 * HandleWebNavRequest.
 */
using Syncfusion.Windows.Shared;
using System.Windows.Navigation;

namespace IXNEREN.Simuland4.Forms
{
	/// <summary>
	/// Interaction logic for Form_About.xaml
	/// </summary>
	public partial class Form_About : ChromelessWindow
	{
		public Form_About()
		{
			this.InitializeComponent();
		}

		private void OnNavigateToIxnerenWeb(object sender, RequestNavigateEventArgs e)
		{
			x_VM.HandleWebNavRequest(e);
		}
	}
}
