using System.Collections.Generic;

/// <summary>The player's relics: each one's exp and whether it is open.</summary>
public class PYXItemManager
{
    private readonly Dictionary<uint, KeyValuePair<uint, bool>> m_relics = new Dictionary<uint, KeyValuePair<uint, bool>>();

    /// <summary>What the server says of one relic of the player's.</summary>
    public void SetRelics(uint key, uint exp, bool open)
    {
        m_relics[key] = new KeyValuePair<uint, bool>(exp, open);
    }

    public uint GetCurrentExp(uint key)
    {
        KeyValuePair<uint, bool> relic;
        return m_relics.TryGetValue(key, out relic) ? relic.Key : 0;
    }

    public bool IsOpenRelics(uint key)
    {
        KeyValuePair<uint, bool> relic;
        return m_relics.TryGetValue(key, out relic) && relic.Value;
    }
}
