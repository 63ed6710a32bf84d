/*
 * Declares two dialog outcome enums; in both, Cancel is zero, so an unset value reads as Cancel.
 */
using IXNEREN.Simuland4.Devices;
using IXNEREN.Share;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXNEREN.Simuland4.Forms
{
	enum DialogResult
	{
		Cancel = 0,
		FromProject,
		FromDevice,
		None
	}

	enum DialogResult_SearchLanOverwriteQuestion
	{
		Cancel = 0,
		Overwrite,
		ReplaceIp,
		None
	}
}
