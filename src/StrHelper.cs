public static class StrHelper
{
    /// <summary>The time left as "hh:mm:ss", a started second counted whole; no time left shows 00:00:00.</summary>
    public static string SecondTohms(double seconds)
    {
        long s = seconds > 0 ? (long)System.Math.Ceiling(seconds) : 0;
        return string.Format("{0:00}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
    }
}
