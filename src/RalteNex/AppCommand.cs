namespace RalteNex
{
    /// <summary>
    /// Status codes of the application's commands: 0 for success, 99 for a fatal error.
    /// </summary>
    public enum AppCommand
    {
        cmd_OK = 0,
        cmd_Error = 99
    }
}
