namespace IxtaNex
{
    /// <summary>
    /// What fills a block of the volume map, as the service numbers it in its display data.
    /// </summary>
    public enum MAP_STATUS : byte
    {
        UnusedSpace = 0,
        UsedSpace = 1,
        SystemFiles = 2,
        FragmentedSystemFiles = 3,
        FragmentedFilesAndFolders = 4,
        DefragmentedFiles = 5,
        DefragmentedFolders = 6
    }
}
