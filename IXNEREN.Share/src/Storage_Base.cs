/*
 * Storage base whose operations do nothing by default. GetFiles returns an empty array until a
 * subclass overrides these members.
 */
namespace IXNEREN.Share
{
    public class Storage_Base : C_NotifyPropertyChanged
    {

        public virtual void LoadFile(File_Binary f)
        {
        }
        public virtual void SaveFile(File_Binary f)
        {
        }
        public virtual void Open()
        {

        }
        public virtual void Close()
        {

        }


        public virtual File_Binary[] GetFiles()
        {
            return new File_Binary[0];
        }



    }
}
