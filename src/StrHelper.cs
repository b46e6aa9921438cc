public static class StrHelper
{
    /// <summary>Whole seconds as "hh:mm:ss"; no time left shows 00:00:00.</summary>
    public static string SecondTohms(double seconds)
    {
        long s = seconds > 0 ? (long)seconds : 0;
        return string.Format("{0:00}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
    }
}
