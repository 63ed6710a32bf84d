namespace IXNEREN.Share
{
    public enum ATU_EntryState
    {
        None,
        StaticUnicast,
        DynamicUnicast,
        StaticMulticast
    }


}
