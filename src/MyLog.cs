/// <summary>
/// Writes each message, as its ToString gives it, as one line on standard error.
/// </summary>
public static class MyLog
{
    public static void LogError(object message)
    {
        System.Console.Error.WriteLine(message);
    }
}
