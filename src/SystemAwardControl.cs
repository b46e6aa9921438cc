using System.Collections.Generic;
using UnityEngine;

public enum FlyWordType
{
    GoldItem,
}

/// <summary>
/// Flies an award panel's words: from the start point they rise and fade out over the flight,
/// then the panel goes back to its mediator's dynamic component.
/// </summary>
public class SystemAwardControl : MonoBehaviour
{
    private const float RiseSpeed = 60f;
    private const float FlightSeconds = 1f;

    private readonly List<KeyValuePair<GameObject, Vector3>> m_words = new List<KeyValuePair<GameObject, Vector3>>();
    private CPanel m_panel;
    private BillboardMediator m_mediator;
    private float m_fElapsed = -1;

    public void SetFlyword(CPanel panel, SystemAwardMediator mediator, Vector3 start)
    {
        m_panel = panel;
        m_mediator = mediator;
        panel.ElementObj.transform.position = start;
    }

    public void ClearWordList()
    {
        m_words.Clear();
    }

    public void SetWordArray(GameObject word)
    {
        m_words.Add(new KeyValuePair<GameObject, Vector3>(word, word.transform.localPosition));
    }

    /// <summary>Starts the flight of the words, as a gold or item award flies.</summary>
    public void GetGoldItem(FlyWordType type)
    {
        m_fElapsed = 0;
    }

    void Update()
    {
        if (m_fElapsed < 0)
        {
            return;
        }
        m_fElapsed += Time.deltaTime;
        foreach (KeyValuePair<GameObject, Vector3> word in m_words)
        {
            word.Key.transform.localPosition = word.Value + new Vector3(0, RiseSpeed * m_fElapsed);
            word.Key.GetComponent<UIWidget>().alpha = Mathf.Clamp(1 - m_fElapsed / FlightSeconds, 0, 1);
        }
        if (m_fElapsed >= FlightSeconds)
        {
            m_fElapsed = -1;
            foreach (KeyValuePair<GameObject, Vector3> word in m_words)
            {
                word.Key.transform.localPosition = word.Value;
            }
            m_mediator.RemoveItem(m_panel);
        }
    }
}
