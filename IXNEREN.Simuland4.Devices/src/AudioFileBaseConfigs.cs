/*
 * Defines the file-audio configs. Files is a constant flag that never touches the descriptor
 * cache.
 */
using IXNEREN.Translates;
using System.Linq.Expressions;

namespace IXNEREN.Simuland4.Devices
{
    public class AudioFileBaseConfig : AudioBaseConfig
	{ }

	public class AudioFileV04Config : AudioFileBaseConfig
	{
		[ValueDoNotDisplay]
		[ValueButton(ValueButtonEnum.AudioFiles)]
		public bool Files
		{
			get => true;
			set { /* NOP */ }
		}
	}
}
