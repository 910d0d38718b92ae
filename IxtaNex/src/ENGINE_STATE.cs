namespace IxtaNex
{
    /// <summary>
    /// Where the engine is with a volume's job, as the service numbers it in its display data.
    /// </summary>
    public enum ENGINE_STATE
    {
        Idle = 0,
        Running = 1,
        Paused = 2,
        Finished = 3,
        Stopped = 4
    }
}
