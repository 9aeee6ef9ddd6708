/// <summary>
/// Scene codes for the pachislot display, numbered from 0 (normal) to 19 with no gaps, so each code
/// in that range names exactly one scene. There are hunting and archery scenes, thief variants,
/// coloured baddie scenes plus a grandma one, and bonus and big-win scenes.
/// </summary>
public class PACHISLOTDisplayData
{
    public const int SCENE_NORMAL = 0;
    public const int SCENE_HIGH_ACCURACY = 1;
    public const int SCENE_EAGLE_HUNTING = 2;
    public const int SCENE_ARCHERY = 3;
    public const int SCENE_BANANA = 4;
    public const int SCENE_THIEF = 5;
    public const int SCENE_THIEF_DOUBLE = 6;
    public const int SCENE_CRACKDOWN = 7;
    public const int SCENE_BADDIE_WHITE = 8;
    public const int SCENE_BADDIE_YELLOW = 9;
    public const int SCENE_BADDIE_BLUE = 10;
    public const int SCENE_BADDIE_RED = 11;
    public const int SCENE_BADDIE_GREEN = 12;
    public const int SCENE_BADDIE_GRANDMA = 13;
    public const int SCENE_BONUS_LOCK = 14;
    public const int SCENE_BONUS_PICK = 15;
    public const int SCENE_BIG_SEVEN = 16;
    public const int SCENE_BIG_GIRL = 17;
    public const int SCENE_BIG_GRANDPA = 18;
    public const int SCENE_BONUS_MAN = 19;
}
