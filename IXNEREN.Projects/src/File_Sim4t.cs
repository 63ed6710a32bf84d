/*
 * A file whose content is kept decoded, with a header that describes how it is stored as binary.
 * GetBinaryFile encodes the content into a new File_Binary. CreateFromBinary picks the header from
 * a binary file, and LoadData on the same File_Binary then reads the header and decodes the data
 * into this object.
 */
using IXNEREN.Share;
using System.IO;
namespace IXNEREN.Projects
{
    public class File_Sim4t : File_Binary
    {
        /// <summary>
        /// New files start with a Header_Sim4t_Normal until a detected header replaces it.
        /// </summary>
        private Header_Sim4t_Base _Header = new Header_Sim4t_Normal();
        public Header_Sim4t_Base Header
        {
            get { return _Header; }
            set
            {
                _Header = value;
                DoPropertyChanged("Header");
            }
        }

        public File_Binary GetBinaryFile()
        {
            File_Binary fb = new File_Binary();
            fb.SubDir = SubDir;
            fb.FileName = FileName;
            // Update runs before WriteTo, so the header has seen this file before it is written.
            Header.Update(this);
            Header.WriteTo(fb.StreamWrite);
            Header.EncodeData(StreamRead, fb.StreamWrite);
            return fb;
        }
        public static File_Sim4t CreateFromBinary(File_Binary fb)
        {
            return
                new File_Sim4t()
                {
                    SubDir = fb.SubDir,
                    FileName = fb.FileName,
                    Header = Header_Sim4t_Base.DetectHeader(fb.StreamRead)
                };
        }
        public void LoadData(File_Binary fb)
        {
            MemoryStream ms = fb.StreamRead;
            Header.ReadFrom(ms);
            Header.DecodeData(ms, StreamWrite);
            // Check runs last, after the data has been decoded into StreamWrite.
            Header.Check(this);
        }
    }
}
