namespace SangoGame
{
    /// <summary>
    /// Why a session closed (SessionCloseNotify); sent by name.
    /// </summary>
    public enum CloseType
    {
    }
}
