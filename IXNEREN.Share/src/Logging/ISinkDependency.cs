namespace IXNEREN.Share.Logging
{
    /// <summary>
    /// Marks what a sink needs from outside (see FileSinkDependency, GuiSinkDependency).
    /// </summary>
    public interface ISinkDependency
    {
    }
}
