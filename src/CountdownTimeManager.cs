/*
 * Keeps each countdown at most once. Adding one already listed does nothing, and removing one not
 * listed leaves the list unchanged.
 */
using System.Collections.Generic;

/// <summary>The countdowns that are running.</summary>
public class CountdownTimeManager
{
    public readonly List<CountdownManager> Countdowns = new List<CountdownManager>();

    public void AddCountdown(CountdownManager countdown)
    {
        if (!Countdowns.Contains(countdown))
        {
            Countdowns.Add(countdown);
        }
    }

    public void RemoveCountdown(CountdownManager countdown)
    {
        Countdowns.Remove(countdown);
    }
}
