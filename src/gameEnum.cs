// The game's PlayerPrefs key names.
public class gameEnum
{
    /// <summary>
    /// The tests read these four keys with PlayerPrefs.GetInt, expecting 5 once levels are unlocked
    /// and 0 otherwise.
    /// </summary>
    public const string LevelsUnlockedTh_1 = "LevelsUnlockedTh_1";
    public const string LevelsUnlockedTh_2 = "LevelsUnlockedTh_2";
    public const string LevelsUnlockedTh_3 = "LevelsUnlockedTh_3";
    public const string LevelsUnlockedTh_4 = "LevelsUnlockedTh_4";
    /// <summary>
    /// The tests read these truck keys with GetString, expecting "true" once unlocked, otherwise
    /// "".
    /// </summary>
    public const string Truck2UnLocked = "Truck2UnLocked";
    public const string Truck3UnLocked = "Truck3UnLocked";
    public const string Truck4UnLocked = "Truck4UnLocked";
    public const string Truck5UnLocked = "Truck5UnLocked";
}
