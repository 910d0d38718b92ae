namespace Zalvodor.ViewModels
{
    /// <summary>
    /// One entry of a defragmentation method list: the stored value and its display name.
    /// </summary>
    public class DefragMethod
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
