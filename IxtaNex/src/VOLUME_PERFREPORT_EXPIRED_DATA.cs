using System;

namespace IxtaNex
{
    /// <summary>
    /// One volume of the expired performance report (reply 9604).
    /// </summary>
    public struct VOLUME_PERFREPORT_EXPIRED_DATA
    {
        public string VolumeID;
        public UInt64 FileWithPerfLoss;
        public UInt32 PctFileFragmentation;
        public UInt64 TotalExcessFragments;
        public UInt32 PctLowPerfFS;
    }
}
