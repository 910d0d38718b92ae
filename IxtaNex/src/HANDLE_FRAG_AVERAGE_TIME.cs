using System;

namespace IxtaNex
{
    /// <summary>
    /// The time spent handling fragments and the fragments handled (reply 9598).
    /// </summary>
    public struct HANDLE_FRAG_AVERAGE_TIME
    {
        public UInt64 FragHandleTimeJIT;
        public UInt64 FragsHandled;
        public UInt64 FragHandleTimeLegacy;
        public UInt64 FragsEliminatedLegacy;
    }
}
