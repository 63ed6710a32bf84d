/*
 * Adds one leaf labelled NONE whose Bytes is a new four-byte array, so no field is set.
 */
namespace IXNEREN.Projects
{
    public static class Em_CreateInNone
    {
        public static void None(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem tim = new Em_TreeItem();
            tim.Bytes = new byte[4];
            tim.Desc = "NONE";

            tr.SubItems.Add( tim );
        }
    }
}
