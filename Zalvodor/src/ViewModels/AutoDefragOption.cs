namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Automatic defragmentation mode, stored in DKConfig.AutoDefragOption.
    /// </summary>
    public enum AutoDefragOption
    {
        Efficient = 0,
        Consolidate = 1
    }
}
