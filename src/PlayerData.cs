using UnityEngine;

/// <summary>
/// Static player progress and settings. Every setter writes to PlayerPrefs, and only goldStars also
/// calls Save.
/// </summary>
public class PlayerData 
{
    // Информации по каждому из доступных уровней
    public static LevelData[] levelsData;
    // Информация по каждому из уровней UNDERWATER
    public static LevelData[] underwaterLevelsData;

    // Количество доступных уровней 
    private const int maxCountLevels = 256;

    /// <summary>
    /// Событие, генерируемое по окончании чтения информации об игроке
    /// </summary>
    public static string eOnDataLoaded = "OnDataLoaded";
    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о том, что игрок оценил игру
    /// или выбрал, что ему не надо.
    /// </summary>
    public static string isRatedTag = "isRated";

    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о покупке Remove all AD's
    /// </summary>
    public static string isAdsTag = "isAds";
    public static string isHaveBillingTag = "isHaveBilling";
    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о том, нужно ли играть музыку
    /// </summary>
    public static string isMusikTag = "isMusik";
    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о том, нужно ли играть звуки
    /// </summary>
    public static string isSoundTag = "isSound";

    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о покупке блокировки многоярусника
    /// </summary>
    public static string isMagnifierTag = "isMagnifier";

    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о том, сколько у игрока есть Gold Stars
    /// </summary>
    public static string goldStarsTag = "goldStars";

    /// <summary>
    /// Тэг в PlayerPrefs для сохранения информации о покупке блокировки подводного мира
    /// </summary>
    public static string isUWLockTag = "isUWLock";

    /// <summary>
    /// Оценил ли игру игрок
    /// </summary>
    private static bool _isRated;
    /// <summary>
    /// Оценил ли игру игрок
    /// </summary>
    public static bool isRated
    {
        set
        {
            _isRated = value;
            PlayerPrefs.SetInt(isRatedTag, value ? 1 : 0);
        }
        get
        {
            return _isRated;
        }
    }

    /// <summary>
    /// Куплено ли удаление рекламы
    /// </summary>
    private static bool _isAds;

    /// <summary>
    /// Куплено ли удаление рекламы
    /// </summary>
    public static bool isAds
    {
        set
        {
            _isAds = value;
            PlayerPrefs.SetInt(isAdsTag, value ? 1 : 0);
        }
        get
        {
            return _isAds;
        }
    }

    /// <summary>
    /// Работает ли биллинг или нет
    /// </summary>
    private static bool _isHaveBilling;

    public static bool isHaveBilling
    {
        set
        {
            _isHaveBilling = value;
            PlayerPrefs.SetInt(isHaveBillingTag, value ? 1 : 0);
        }
        get
        {
            return _isHaveBilling;
        }
    }

    /// <summary>
    /// Играет ли музыка
    /// </summary>
    private static bool _isMusik;
    /// <summary>
    /// Играет ли музыка
    /// </summary>
    public static bool isMusik
    {
        set
        {
            _isMusik = value;
            PlayerPrefs.SetInt(isMusikTag, value ? 1 : 0);
        }
        get
        {
            return _isMusik;
        }
    }

    /// <summary>
    /// Играют ли звуки
    /// </summary>
    private static bool _isSound;
    public static bool isSound
    {
        set
        {
            _isSound = value;
            PlayerPrefs.SetInt(isSoundTag, value ? 1 : 0);
        }
        get
        {
            return _isSound;
        }
    }

    /// <summary>
    /// Куплена ли блокировка многоярусника
    /// </summary>
    private static bool _isMagnifier;
    public static bool isMagnifier
    {
        set
        {
            _isMagnifier = value;
            PlayerPrefs.SetInt(isMagnifierTag, value ? 1 : 0);
        }
        get
        {
            return _isMagnifier;
        }
    }

    /// <summary>
    /// Количество Gold Stars у игрока 
    /// </summary>
    private static int _goldStars;

    /// <summary>
    /// Количество Gold Stars у игрока 
    /// </summary>
    public static int goldStars
    {
        set
        {
            _goldStars = value;
            PlayerPrefs.SetInt(goldStarsTag, value);
            // Forces an immediate write, so a spent or earned star balance survives a crash. The
            // other flags rely on Unity saving PlayerPrefs later.
            PlayerPrefs.Save();
        }
        get
        {
            return _goldStars;
        }
    }

    /// <summary>
    /// Куплена блокировка доступа к подводному миру
    /// </summary>
    private static bool _isUWLock;

    /// <summary>
    /// Куплена блокировка доступа к подводному миру
    /// </summary>
    public static bool isUWLock
    {
        set
        {
            _isUWLock = value;
            PlayerPrefs.SetInt(isUWLockTag, value ? 1 : 0);
        }
        get
        {
            return _isUWLock;
        }
    }

    /// <summary>
    /// Подсчет общего количества звезд
    /// </summary>
    /// <param name="levels"></param>
    /// <returns></returns>
    public static int StarsCount(LevelData[] levels)
    {
        int count = 0;
        foreach(LevelData ld in levels)
        {
            count += ld.stars;
        }
        return count;
    }

    /// <summary>
    /// Подсчет всех звезд в пространстве SIMPLE
    /// </summary>
    /// <returns></returns>
    public static int AllGroundStarsCount()
    {
        return StarsCount(levelsData);
    }

    /// <summary>
    ///  Загрузка всей информации об игроке
    /// </summary>
    public static void LoadData()
    {
        // Loads all 256 levels of each world, 512 LevelData.Load calls in total.
        levelsData = new LevelData[maxCountLevels];
        for (int i = 0; i < maxCountLevels; i++)
        {
            levelsData[i] = new LevelData();
            levelsData[i].number = i;
            levelsData[i].Load(LevelsWorlds.simple);
        }

        underwaterLevelsData = new LevelData[maxCountLevels];
        for (int i = 0; i < maxCountLevels; i++)
        {
            underwaterLevelsData[i] = new LevelData();
            underwaterLevelsData[i].number = i;
            underwaterLevelsData[i].Load(LevelsWorlds.underwater);
        }
        
        // The getters read the private fields that are set here, so reading them before LoadData
        // returns false or 0.
        _isRated = (PlayerPrefs.GetInt(isRatedTag, 0) == 1) ? true : false;
        _isMusik = (PlayerPrefs.GetInt(isMusikTag, 1) == 1) ? true : false;
        _isSound = (PlayerPrefs.GetInt(isSoundTag, 1) == 1) ? true : false;
        // The magnifier and underwater flags default to 1 when no key is stored, so they read true
        // on first run.
        _isMagnifier = (PlayerPrefs.GetInt(isMagnifierTag, 1) == 1) ? true : false;

        _isUWLock = (PlayerPrefs.GetInt(isUWLockTag, 1) == 1) ? true : false;

        // По умолчанию игрок получает Remove all AD's. Если он ничего не купит, 
        // то остается этот статус
        _isAds = (PlayerPrefs.GetInt(isAdsTag, 1) == 1) ? true : false;

        _isHaveBilling = (PlayerPrefs.GetInt(isHaveBillingTag, 0) == 1) ? true : false;

        _goldStars = PlayerPrefs.GetInt(goldStarsTag, 0);
        // SoundManager.instance must already exist when LoadData runs.
        SoundManager.instance.PlayMusik(isMusik);

        // Raised last, so listeners see every field already loaded.
        EventManager.SetEvent(eOnDataLoaded, null);
    }
}
