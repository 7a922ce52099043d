namespace SensorSPTools.Common
{
    /// <summary>
    /// The direction of a logged frame.
    /// </summary>
    public enum TraceType
    {
        Send,
        Rcv
    }
}
