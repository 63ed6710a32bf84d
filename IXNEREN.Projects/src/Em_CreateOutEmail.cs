/*
 * Adds a single E-MAIL leaf whose Bytes are the fixed array {5, 0, 0, 0}, with no sub-items.
 */
namespace IXNEREN.Projects
{
  public static class Em_CreateOutEmail
  {
    public static void Email(Em_TreeItem tr, Em_Common ec)
    {            
      Em_TreeItem tiEmail = new Em_TreeItem();
      tiEmail.Bytes = new byte[] { 5, 0, 0, 0 };
      tiEmail.Desc = "E-MAIL";
      tr.SubItems.Add(tiEmail);
    }
  }
}
