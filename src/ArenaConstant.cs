/// <summary>
/// Holds public static lookup tables and settings for the arena, several of them sized in matching
/// pairs so entries can line up by index.
/// </summary>
public class ArenaConstant {

	public static Common.GUIDE_TYPE[] DYNAMIC_OBJECT_OPERATION = {
		Common.GUIDE_TYPE.GUIDE_LEFT, 
		Common.GUIDE_TYPE.GUIDE_UP, Common.GUIDE_TYPE.GUIDE_UP, 
		Common.GUIDE_TYPE.GUIDE_UP, 
		Common.GUIDE_TYPE.GUIDE_DOWN, 
		Common.GUIDE_TYPE.GUIDE_UP, Common.GUIDE_TYPE.GUIDE_UP, 
		Common.GUIDE_TYPE.GUIDE_DOWN, 
		Common.GUIDE_TYPE.GUIDE_RIGHT
	};

    /// <summary>
    /// Nine entries, the same count as DYNAMIC_OBJECT_OPERATION above.
    /// </summary>
    public static float[] OPERATION_SHOW_TIME = { 
        2.2f, 
        16.6f, 
        3.8f, 3.8f, 3.8f, 3.8f, 3.8f, 
        12.4f, 
        15f
    };

    public static string[] FIXED_OBJECT_NAMES = {"Timbo"};
	public static string MIX_SUBFFIX = "_Mix";
	public static string[] CURVED_MAP = {"map1_6z", "map1_5z", "map1_4", "map1_5", "map1_6", "map1_8", "map1_tr", "map1_tl"};
	/// <summary>
	/// Eight angles, the same count as the eight names in CURVED_MAP.
	/// </summary>
	public static float[] CURVED_MAP_Y = {180, -90, 0, 90, -180, 180, 90, -90};

	public static int TIME_ACC = 60;
	// Initial speed
	public static int INIT_SPEED = 20;

	public static string MAGIC_PREFIX = "MAGIC_";

	public static string playerAttack = "playerAttack";

    /// <summary>
    /// Thirty-three entries, each 0, 1 or 2.
    /// </summary>
    public static int[] GUESS_ANSWER = {
        0, 1, 2, 2, 2,
        0, 0, 1, 2, 0,
        1, 1, 2, 2, 1,
        2, 0, 2, 1, 2,
        2, 0, 0, 2, 1,
        2, 2, 0, 1, 2,
        2, 1, 2
    };

    /// <summary>
    /// Five amounts, rising from 32 to 160.
    /// </summary>
    public static int[] REVIVE_COIN = {
        32, 48, 64, 96, 160
    };
}
