/*
 * Lists three feedback sending states, with Editing as the zero default.
 */
using System.IO.Compression;
using System.Windows.Media.Animation;

namespace IXNEREN.Simuland4.Feedback
{
	enum FeedbackSendState
	{
		Editing = 0,
		Sending,
		Sent
	}
}
