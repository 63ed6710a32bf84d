/*
 * Adds a NONE root whose Bytes are a fresh four-byte array, all zero, with no children.
 */
using System;

namespace IXNEREN.Projects
{
    public static class Em_CreateOutNone
    {
        public static void None(Em_TreeItem tr, Em_Common ec)
        {
            Em_TreeItem root = new Em_TreeItem(); root.Bytes = new Byte[4]; root.Desc = "NONE";
            tr.SubItems.Add(root);
        }
    }
}
