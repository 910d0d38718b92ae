using System;

namespace IxtaNex
{
    /// <summary>
    /// One volume of the active performance report (reply 9602).
    /// </summary>
    public struct VOLUME_PERFREPORT_DATA
    {
        public string VolumeID;
        public UInt64 IOsSaved;
        public UInt32 PctReadTimeImprovement;
        public UInt64 PRCumulativeFragsEliminated;
        public UInt64 PRCumulativeFragsEliminatedByJIT;
        public UInt64 RWCumulativeFragsPrevented;
    }
}
