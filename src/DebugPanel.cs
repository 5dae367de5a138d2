/// <summary>
/// Lists the debug panel's tab kinds and defines LogData, a log entry stored as four strings.
/// </summary>
public enum DebugType
{
    Instruct,
    Console,
    Memory,
    System,
    Screen,
    Quality,
    Environment
}
public struct LogData
{
    public string time;
    public string type;
    public string message;
    public string stackTrace;
}
