namespace Zalvodor.ViewModels
{
    /// <summary>
    /// Defragmentation methods, stored in DKConfig.VssOptionAuto and VssOptionManual. Each value is
    /// also the method's position in the Advanced configuration lists.
    /// </summary>
    public enum DefragMethods
    {
        Standard = 0,
        VSS = 1,
        DoNotDefrag = 2
    }
}
