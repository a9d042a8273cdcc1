/*
 * Declares a parameterless backup callback type and a two-value Running/Stopped process state.
 */
namespace SupportLibrary.BackupData
{
    public delegate void BackupDelegate();

    public enum BackupProcessState
    {
        Running,
        Stopped
    }
}
