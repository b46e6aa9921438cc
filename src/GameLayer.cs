/// <summary>The engine layers that game objects are put in.</summary>
public enum GameLayer
{
    eTerrainIndex = 8,
}
