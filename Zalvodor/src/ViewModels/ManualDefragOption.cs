namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Manual defragmentation mode, stored in DKConfig.ManualDefragOption.
    /// </summary>
    public enum ManualDefragOption
    {
        Quick = 0,
        Complete = 1
    }
}
