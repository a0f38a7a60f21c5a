using Core.Utils;

/// <summary>
/// The current level, as a 0-based index kept in saved data.
/// </summary>
public class LevelManager : MonoSingleton<LevelManager>
{
    private const string LEVEL_PREFIX = "level_";

    public int GetLevel()
    {
        return SaveDataManager.GetInt(LEVEL_PREFIX, "index", 0);
    }

    public void SetLevel(int index)
    {
        SaveDataManager.SetInt(LEVEL_PREFIX, "index", index);
    }
}
