namespace IxtaNex
{
    /// <summary>
    /// Why the engine could not start a job on a volume.
    /// </summary>
    public class ERROR_DATA
    {
        public string cErrorText;
        public string cVolumeName;
        public uint dwErrorCode;
    }
}
