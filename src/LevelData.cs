using UnityEngine;

/// <summary>
/// Stars and access of one level, kept in PlayerPrefs under a key of the world and the number.
/// </summary>
public class LevelData
{
    public int number;

    private LevelsWorlds world;

    private int _stars;
    public int stars
    {
        set
        {
            _stars = value;
            PlayerPrefs.SetInt(Key("stars"), value);
        }
        get
        {
            return _stars;
        }
    }

    private LevelAccessType _access;
    public LevelAccessType access
    {
        set
        {
            _access = value;
            PlayerPrefs.SetInt(Key("access"), (int)value);
        }
        get
        {
            return _access;
        }
    }

    private string Key(string name)
    {
        return world.ToString() + "_" + number.ToString() + "_" + name;
    }

    /// <summary>
    /// On a new install the first level of a world is open and the others are closed.
    /// </summary>
    public void Load(LevelsWorlds world)
    {
        this.world = world;
        _stars = PlayerPrefs.GetInt(Key("stars"), 0);
        LevelAccessType firstAccess = number == 0 ? LevelAccessType.open : LevelAccessType.close;
        _access = (LevelAccessType)PlayerPrefs.GetInt(Key("access"), (int)firstAccess);
    }
}
