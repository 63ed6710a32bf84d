namespace ShareIxneren.Interfaces
{
    /// <summary>
    /// Basic interface for all exportables
    /// </summary>
    public interface ISaveable
    {
        string SaveToXML();
        /// <summary>
        /// Returns false when the XML cannot be loaded, so callers check the result.
        /// </summary>
        bool LoadFromXML(string xmlString);
    }
}
