/*
 * Builds the runner track piece by piece and fills each new piece with obstacles and awards.
 * Static tables give the order of road prefabs, and a two-part cursor (row, repeat) walks them so
 * callers can ask which piece is current or previous. Awake resets all static state before Start
 * runs. Start reshapes the curved paths' waypoints and lays the opening pieces. generateOject then
 * runs per new road: it clears the last road's obstacles, picks an obstacle group and places its
 * sets one per frame, queuing them for the next clear.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;
using SWS;
public class RoadObjectManger : MonoBehaviour
{
    /// <summary>
    /// 记录五种场景的物体生成的进度
    /// </summary>
    public static int[] scene1ObjectCursor = new int[7];
    /// <summary>
    /// 是否处于分岔路的状态
    /// </summary>
    public static bool isBranch = false;
    public static int preBattleRoad = 0;
    public static int[] preBattleMapCusor = new int[2];

    public static Vector3 roadRotation = new Vector3(0, 0, 0);
    public static Vector3 pathRotation = new Vector3(0, 0, 0);

    public static int preStopperPos = 100;
    /// <summary>
    /// Counter appended to each spawned obstacle's name so names stay distinct during a run; Awake
    /// puts it back to 1.
    /// </summary>
    private static int stopperIndex = 1;
    /// <summary>
    /// Placement table: column 0 of each row is an index into roadPrefab and column 1 is how many
    /// extra times that piece repeats, so a row {1,10,...} yields eleven consecutive map1_1-1
    /// positions. The cursor code here reads only those two columns.
    /// </summary>
    public static float[][] mapPlacementInit = new float[][]{
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{14,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{25,0,0,0,0,0,0,0},
            new float[]{1,10,0,0,0,0,0,0},
            new float[]{2,0,0,0,0,0,0,0},
            new float[]{26,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{29,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{6,0,0,0,0,0,0,0},
            new float[]{13,0,0,0,0,0,0,0},
            new float[]{27,0,0,0,0,0,0,0},
            new float[]{25,0,0,0,0,0,0,0},
            new float[]{1,10,0,0,0,0,0,0},
            new float[]{3,0,0,0,0,0,0,0},
            new float[]{19,0,0,0,0,0,0,0},
            new float[]{22,0,0,0,0,0,0,0},
            new float[]{4,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{26,0,0,0,0,0,0,0},
            new float[]{15,0,0,0,0,0,0,0},
            new float[]{28,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{7,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{14,0,0,0,0,0,0,0},
            new float[]{15,0,0,0,0,0,0,0}
        };

    /// <summary>
    /// Holds the same array object as mapPlacementInit, not a copy; assigning another table
    /// switches what the cursor walks, and Awake points it back to the initial table.
    /// </summary>
    public static float[][] mapPlacement = mapPlacementInit;

    /// <summary>
    /// Alternative table with the same row layout; whichever table is assigned to mapPlacement
    /// drives the cursor.
    /// </summary>
    public static float[][] mapPlacement_tl = new float[][]{
            new float[]{11,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{15,0,0,0,0,0,0,0},
            new float[]{3,0,0,0,0,0,0,0},
            new float[]{19,0,0,0,0,0,0,0},
            new float[]{23,0,0,0,0,0,0,0},
            new float[]{22,0,0,0,0,0,0,0},
            new float[]{14,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{25,0,0,0,0,0,0,0},
            new float[]{1,10,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{26,0,0,0,0,0,0,0},
            new float[]{13,0,0,0,0,0,0,0},
            new float[]{27,0,0,0,0,0,0,0},
            new float[]{25,0,0,0,0,0,0,0},
            new float[]{1,10,0,0,0,0,0,0},
            new float[]{18,0,0,162,0,0,0,0},
            new float[]{19,0,0,162,0,0,0,0},
            new float[]{24,0,0,162,0,0,0,0},
            new float[]{20,0,0,162,0,0,0,0},
            new float[]{22,0,0,162,0,0,0,0},
            new float[]{15,0,0,-54,0,0,0,0},
            new float[]{6,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{26,0,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{25,0,0,0,0,0,0,0},
            new float[]{1,10,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{15,0,0,0,0,0,0,0},
            new float[]{14,0,0,0,0,0,0,0}
        };

    public static float[][] mapPlacement_tr = new float[][]{
        new float[]{8, 0, 0, 0, 0, 0, 0, 0},
        new float[]{16, 0, 0, 0, 0, 0, 0, 0},
        new float[]{1, 0, 0, 0, 0, 0, 0, 0},
        new float[]{25, 0, 0, 0, 0, 0, 0, 0},
        new float[]{1, 10, 0, 0, 0, 0, 0, 0},
        new float[]{3, 0, 0, 162, 0, 0, 0, 0},
        new float[]{19, 0, 0, 162, 0, 0, 0, 0},
        new float[]{23, 0, 0, 162, 0, 0, 0, 0},
        new float[]{22, 0, 0, 162, 0, 0, 0, 0},
        new float[]{14,0,0,-54,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{26,0,0,0,0,0,0,0},
        new float[]{18, 0, 0, 0, 0, 0, 0, 0},
        new float[]{19, 0, 0, 0, 0, 0, 0, 0},
        new float[]{24, 0, 0, 0, 0, 0, 0, 0},
        new float[]{20, 0, 0, 0, 0, 0, 0, 0},
        new float[]{22, 0, 0, 0, 0, 0, 0, 0},
        new float[]{15, 0, 0, 0, 0, 0, 0, 0},
        new float[]{1, 0, 0, 0, 0, 0, 0, 0},
        new float[]{6, 0, 0, 0, 0, 0, 0, 0},

               new float[]{1,0,0,0,0,0,0,0},
            new float[]{25,0,0,0,0,0,0,0},
            new float[]{1,10,0,0,0,0,0,0},
            new float[]{1,0,0,0,0,0,0,0},
            new float[]{26,0,0,0,0,0,0,0},

        new float[]{1, 0, 0, 0, 0, 0, 0, 0},
        new float[]{16, 0, 0, 0, 0, 0, 0, 0},
        new float[]{15, 0, 0, 0, 0, 0, 0, 0}
    };

    public static float[][] mapPlacement_battle = new float[][]{
		new float[]{16,0,0,0,0,0,0,0},
            new float[]{16,0,0,0,0,0,0,0},
            new float[]{16,0,0,0,0,0,0,0},
            new float[]{16,0,0,0,0,0,0,0},
            new float[]{16,10,0,0,0,0,0,0},
            new float[]{16,0,0,0,0,0,0,0},
            new float[]{16,0,0,0,0,0,0,0},
            new float[]{16,0,0,0,0,0,0,0}
    };

    /// <summary>
    /// Prefab names addressed by column 0 of the placement tables; the trailing numbers are those
    /// indices, e.g. 26 selects map1_battle.
    /// </summary>
    public static string[] roadPrefab = {
		"map1_1_s3",    //0
		"map1_1-1",              //1
		"map1_2",               //2
		"map1_3_1",             //3
		"map1_6z",     //4
		"map1_5z",     //5
		"map1_8",     //6
		"map1_4",     //7
		"map1_tr",      //8
		"map1_7",     //9
		"map1_7z",    //10  
		"map1_tl",     //11
		"map1_5",     //12
		"map1_9",     //13
		"map1_1-0",    //14
		"map1_1-2",     //15
		"map1_1-3",     //16
		"map1_6",     //17
		"map1_3_1t",    //18
		"map1_3_2",    //19
		"map1_3_3",    //20
		"map1_3_4",    //21
		"map1_3_5",    //22
		"map1_3_3l",    //23
		"map1_3_4r",    //24
		"map1_obstacle",    //25
		"map1_battle",		//26
		"map1_obstacle_end",    //27
		"map1_fushen",		//28
		"map1_tudi"			//29
	};

    /// <summary>
    /// Position in mapPlacement: [0] is the row, [1] is the repeat within that row, from 0 up to
    /// the row's column 1 value.
    /// </summary>
    public static int[] mapPlacementCusor = new int[2];

    /// <summary>
    /// World position of the end point of the most recently laid piece; InitFirstRoad sets it so
    /// the next piece can start there.
    /// </summary>
    public static Vector3 LastRoadEnd = new Vector3(0, 0, 0);

    /// <summary>
    /// When true, generateOject forces group 0, set 0, and operation hints are scheduled.
    /// </summary>
    public bool displayIndicator;

    /// <summary>
    /// passQueue holds the laid road pieces in order; obstacleQueue holds spawned obstacles and
    /// awards until ClearObstacle destroys them.
    /// </summary>
    public static Queue passQueue;
    public static Queue obstacleQueue;

    /// <summary>
    /// One child of the Object_Mix prefab per DYNAMIC_OBJECT_NAMES entry, at the same indices.
    /// </summary>
    private GameObject[] prefabObject = new GameObject[RoadObjectConstant.DYNAMIC_OBJECT_NAMES.Length];
    private System.Random random = new System.Random();
    /// <summary>
    /// Group used by the previous road; starts at -1 so the first random draw, which is never
    /// negative, is never rejected.
    /// </summary>
    private int preDifficult = -1;

    // Use this for initialization
    void Start()
    {
        // Hints stay enabled while the stored indicator string is shorter than four characters;
        // GenerateObstacleSet rechecks this before every set and turns them off once it reaches
        // four.
        if (DataReadWrite.GetSingleton().GetDisplayIndicator().Length < 4)
        {
            displayIndicator = true;
        }

        GameObject objectPrefab = Resources.Load<GameObject>("Prefab/Object_Mix");
        for (int i = 0; i < RoadObjectConstant.DYNAMIC_OBJECT_NAMES.Length; i++)
        {
            // Each name plus MIX_SUBFFIX must exist as a child of Object_Mix, or Find returns null
            // and .gameObject throws.
            prefabObject[i] = objectPrefab.transform.Find(RoadObjectConstant.DYNAMIC_OBJECT_NAMES[i] + ArenaConstant.MIX_SUBFFIX).gameObject;
        }

		// Rewrites the waypoint transforms of these shared paths in place into exact arcs. Angles
		// are computed in degrees and turned into radians by multiplying by 3.1415926/180.
		Transform[] ways = WaypointManager.Paths["map1_6z"].waypoints;
        for (int i = 0; i < ways.Length - 1; i++)
        {
            // Half circle of radius 22.5 centred at (22.5, 0, 0), starting at the origin, with a
            // step of 180/(n-1) degrees. With 7 waypoints the step is 30°, so i = 3 gives (22.5,
            // 0, 22.5). The last waypoint keeps its position.
            float posZ = 22.5f * (float)Math.Sin(180f / (ways.Length - 1) * 3.1415926 / 180 * i);
            float posX = 22.5f - 22.5f * (float)Math.Cos(180f / (ways.Length - 1) * 3.1415926 / 180 * i);
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        ways = WaypointManager.Paths["map1_6"].waypoints;
        for (int i = 0; i < ways.Length - 1; i++)
        {
            float posZ = 22.5f * (float)Math.Sin(180f / (ways.Length - 1) * 3.1415926 / 180 * i);
            // Mirror image of map1_6z: the centre is at (-22.5, 0, 0), so X grows negative.
            float posX = -22.5f + 22.5f * (float)Math.Cos(180f / (ways.Length - 1) * 3.1415926 / 180 * i);
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        ways = WaypointManager.Paths["map1_5"].waypoints;
        // Only waypoints 2 to n-3 are moved; the first two and the last two stay put.
        for (int i = 2; i < ways.Length - 2; i++)
        {
            // Quarter circle of radius 1.5 centred at (1.5, 0, 6). i = 2 gives (0, 0, 6), and i =
            // n-3 reaches 90° at (1.5, 0, 7.5). With 11 waypoints the step is 90/6 = 15°.
            float posZ = 6f + 1.5f * (float)Math.Sin(90f / (ways.Length - 5) * 3.1415926 / 180 * (i - 2));
            float posX = 1.5f - 1.5f * (float)Math.Cos(90f / (ways.Length - 5) * 3.1415926 / 180 * (i - 2));
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        ways = WaypointManager.Paths["map1_5z"].waypoints;
        for (int i = 2; i < ways.Length - 2; i++)
        {
            float posZ = 6f + 1.5f * (float)Math.Sin(90f / (ways.Length - 5) * 3.1415926 / 180 * (i - 2));
            // Mirror of map1_5, centred at (-1.5, 0, 6) and ending at (-1.5, 0, 7.5).
            float posX = -1.5f + 1.5f * (float)Math.Cos(90f / (ways.Length - 5) * 3.1415926 / 180 * (i - 2));
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        ways = WaypointManager.Paths["map1_tr"].waypoints;
        // The last five waypoints keep their positions. Waypoints 0 to n-6 form a quarter circle
        // of radius 2 centred at (2, 0, 0), running from the origin to (2, 0, 2).
        for (int i = 0; i < ways.Length - 5; i++)
        {
            float posZ = 2f * (float)Math.Sin(90f / (ways.Length - 6) * 3.1415926 / 180 * i);
            float posX = 2f - 2f * (float)Math.Cos(90f / (ways.Length - 6) * 3.1415926 / 180 * i);
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        ways = WaypointManager.Paths["map1_tl"].waypoints;
        for (int i = 0; i < ways.Length - 5; i++)
        {
            float posZ = 2f * (float)Math.Sin(90f / (ways.Length - 6) * 3.1415926 / 180 * i);
            // Mirror of map1_tr, ending at (-2, 0, 2).
            float posX = -2f + 2f * (float)Math.Cos(90f / (ways.Length - 6) * 3.1415926 / 180 * i);
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        ways = WaypointManager.Paths["map1_8"].waypoints;
        //起步部分
        for (int i = 1; i < 10; i++)
        {
            // Waypoints 1 to 9 turn 10° each along a radius 1.5 arc centred at (1.5, 0, 6) and end
            // at (1.5, 0, 7.5); waypoints 0, 10 and 11 are untouched.
            float posZ = 6f + 1.5f * (float)Math.Sin(10 * 3.1415926 / 180 * i);
            float posX = 1.5f - 1.5f * (float)Math.Cos(10 * 3.1415926 / 180 * i);
            ways[i].position = new Vector3(posX, 0, posZ);
        }

        //向下静止部分
        for (int i = 12; i < 18; i++)
        {
            // Waypoints 12 to 17 bend downward in the X–Y plane on a radius 7.5 arc centred at
            // (7.5, -7.5), 5° per step, keeping their Z. i = 17 (30°) lands near X 11.25, Y -1.0.
            float posY = 7.5f * ((float)Math.Cos(5 * 3.1415926 / 180 * (i - 11))) - 7.5f;
            float posX = 7.5f + 7.5f * (float)Math.Sin(5 * 3.1415926 / 180 * (i - 11));
            ways[i].position = new Vector3(posX, posY, ways[i].position.z);
        }

        //向下加速部分
        for (int i = 22; i < 28; i++)
        {
            // Waypoints 22 to 27 run the angle from 25° down to 0° on a radius 4.96 arc. At i =
            // 27, X is 39.73 and Y is -16 - 4.96(1 - cos 30°), about -16.66; at 30° the curve
            // would meet Y = -16.
            float posY = -16 - 4.96f * ((float)Math.Cos(30 * 3.1415926 / 180 - 5 * 3.1415926 / 180 * (i - 21)) - (float)Math.Cos(30 * 3.1415926 / 180));
            float posX = 39.73f - 4.96f * (float)Math.Sin(30 * 3.1415926 / 180 - 5 * 3.1415926 / 180 * (i - 21));
            ways[i].position = new Vector3(posX, posY, ways[i].position.z);
        }

        //升高部分
        for (int i = 30; i < 40; i++)
        {
            // Waypoints 30 to 39 sweep 0° to 90° on a radius 1.5 arc centred at X 45.75, Z 6,
            // keeping Y. i = 30 sits at X 45.75, Z 7.5, and i = 39 sits at X 47.25, Z 6.
            float posZ = 6f + 1.5f * (float)Math.Cos(10 * 3.1415926 / 180 * (i - 30));
            float posX = 45.75f + 1.5f * (float)Math.Sin(10 * 3.1415926 / 180 * (i - 30));
            ways[i].position = new Vector3(posX, ways[i].position.y, posZ);
        }

        // Runs after the paths are reshaped; it also relies on Awake having already created
        // passQueue.
        InitFirstRoad();
    }

    public static string getCurrentWay()
    {
        // Looks two cursor steps back. Right after InitFirstRoad (cursor [2,0]) this lands on row
        // 0 and returns map1_1-1.
        int index = MapCursorBackward(2);
        return roadPrefab[index];
    }

    public static string getPreWay()
    {
        // Same lookup one step further back than getCurrentWay.
        int index = MapCursorBackward(3);
        return roadPrefab[index];
    }

    void Awake()
    {
        // Statics outlive the scene, so every field the run depends on is reset here. Awake runs
        // before Start, which is what lets InitFirstRoad enqueue into the new queues.
        RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacementInit;
        RoadObjectManger.scene1ObjectCursor = new int[7];
        RoadObjectManger.isBranch = false;
        RoadObjectManger.roadRotation = new Vector3(0, 0, 0);
        RoadObjectManger.pathRotation = new Vector3(0, 0, 0);

        RoadObjectManger.preStopperPos = 100;
        RoadObjectManger.mapPlacementCusor = new int[2];
        RoadObjectManger.LastRoadEnd = new Vector3(0, 0, 0);
        passQueue = new Queue();
        obstacleQueue = new Queue();
        preBattleRoad = 0;
        preBattleMapCusor = new int[2];

        stopperIndex = 1;
    }

    void InitFirstRoad()
    {
        GameObject roadFactroy = GameObject.Find("RoadFactory");
        //开始跑道
        GameObject roadPrefb = Resources.Load<GameObject>("Prefab/map_1_start");
        // The start piece; its child endPoint is where the first straight is attached.
        GameObject roadStart = (GameObject)GameObject.Instantiate(roadPrefb, new Vector3(transform.position.x, 0, 8), roadPrefb.transform.rotation);
        passQueue.Enqueue(roadStart);
        //直跑道1
        roadPrefb = Resources.Load<GameObject>("Prefab/map1_1-1");
        Vector3 planStartPos = roadStart.transform.FindChild("endPoint").position;
        GameObject road1 = (GameObject)GameObject.Instantiate(roadPrefb, planStartPos, roadPrefb.transform.rotation);
        passQueue.Enqueue(road1);

        // Accounts for the opening pieces: rows 0 and 1 of the initial table have no repeats, so
        // two steps take the cursor from [0,0] to [2,0].
        moveMapCursor(2);
        //开始的3跑道
        roadPrefb = Resources.Load<GameObject>("Prefab/map1_1");
        // Placed at the same spot as the start piece rather than at an end point.
        GameObject road0 = (GameObject)GameObject.Instantiate(roadPrefb, new Vector3(transform.position.x, 0, 8), roadPrefb.transform.rotation);
        passQueue.Enqueue(road0);

        // The next piece attaches at the first straight's end point, not at map1_1's.
        LastRoadEnd = road1.transform.FindChild("endPoint").position;

    }

    public static void moveMapCursor(int number)
    {
        // Each step moves to the next repeat of the current row or, once the repeat index equals
        // the row's column 1, to repeat 0 of the next row. Example: at [4,0] in the initial table,
        // whose row 4 is {1,10,...}, eleven steps pass through [4,1]..[4,10] and reach [5,0].
        for (int i = 0; i < number; i++)
        {
            if (mapPlacementCusor[1] < mapPlacement[mapPlacementCusor[0]][1])
            {
                mapPlacementCusor[1]++;
            }
            else
            {
                mapPlacementCusor[0]++;
                mapPlacementCusor[1] = 0;
            }
        }
    }

    public static int MapCursorBackward(int backNumber)
    {
        // Returns the roadPrefab index stored in the row lying backNumber cursor steps behind the
        // current position.
        return (int)mapPlacement[CalBackwardCursor(backNumber)][0];
    }

    /// <summary>
    /// Undoes moveMapCursor step by step: a repeat index above 0 is decremented; otherwise the walk
    /// moves to the previous row and resumes at that row's last repeat. Only the row is returned.
    /// Example: from [5,0] in the initial table, one step gives row 4 repeat 10, two steps give row
    /// 4 repeat 9, so the result is 4. The walk must stay within rows already passed.
    /// </summary>
    public static int CalBackwardCursor(int backNumber){
        int cursorPre = mapPlacementCusor[0];
        int cursor = mapPlacementCusor[1];
        for (int i = 0; i < backNumber; i++)
        {
            if (cursor > 0)
            {
                cursor--;
            }
            else
            {
                cursorPre--;
                cursor = (int)mapPlacement[cursorPre][1];
            }
        }
        return cursorPre;
    }

    /// <summary>
    /// 生成障碍物(普通的障碍物和障碍物移动),将这些障碍物绑定在道路上
    /// </summary>
    /// <param name="roadId"></param>
    public IEnumerator generateOject(int roadId, GameObject newRoad)
    {
        // The first frame only yields; clearing and spawning start on the next frame.
        yield return null;
        // Removes the previous road's obstacles and awards before this road's are queued.
        ClearObstacle();
        //用随机数生成一组障碍物
        int difficult = random.Next(0, RoadObjectConstant.ROAD_OBJCTS_ALL.GetLength(0));
        while (difficult == preDifficult)
        {
            difficult = random.Next(0, RoadObjectConstant.ROAD_OBJCTS_ALL.GetLength(0));
        }
        // In hint mode the choice is fixed to group 0, set 0.
        if (displayIndicator)
        {
            difficult = 0;
        }
        int index = random.Next(0, RoadObjectConstant.ROAD_OBJCTS_ALL[difficult].GetLength(0));
        if (displayIndicator)
        {
            index = 0;
        }

        // This runs after the hint override, so when killMonsterNum is 2 this pick wins.
        // SELECTED_GROUP[0] and SELECTED_GROUP[1] are parallel arrays of group and set indices,
        // read at the same position.
        if (RunnerBehaviour.killMonsterNum == 2)
        {
            int selectGroupIndex = random.Next(0, RoadObjectConstant.SELECTED_GROUP[0].Length);
            difficult = RoadObjectConstant.SELECTED_GROUP[0][selectGroupIndex];
            index = RoadObjectConstant.SELECTED_GROUP[1][selectGroupIndex];
        }

        float[][][] group = RoadObjectConstant.ROAD_OBJCTS_ALL[difficult];
        float[][] obstacleSet = group[index];

        // Count of distance steps taken so far; each set's z is offset by this many DEFAULT_DIST
        // spacings, and GenerateObstacleSet returns the updated count.
        int increaseDis = 0;
        for (int i = 0; i < obstacleSet.GetLength(0); i++)
        {
            increaseDis = GenerateObstacleSet(newRoad, obstacleSet, i, difficult, increaseDis);
            // One set is spawned per frame.
            yield return null;
        }

        // Recorded after spawning, including forced picks, so the next random draw avoids this
        // group.
        preDifficult = difficult;
    }

    public static void ClearObstacle(){
        // The count is taken once up front because Dequeue shrinks the queue. Entries already
        // destroyed elsewhere compare equal to null under Unity's overloaded == and are simply
        // dropped.
        for (int i = obstacleQueue.Count, j = 0; j < i; j++)
        {//删除前一个道路的障碍物
            GameObject obj = (GameObject)obstacleQueue.Dequeue();
            if (obj != null)
            {
                GameObject.Destroy(obj);
            }
        }
    }

    /// <summary>
    /// 生成单个障碍物集合（例如绿色标识箭头和前方有障碍物标识集合为同一个集合,前方有障碍物物体和声音提示也有自己的集合）
    /// </summary>
    /// <param name="newRoad"></param>
    /// <param name="obstacleSet"></param>
    /// <param name="i"></param>
    /// <param name="difficult"></param>
    /// <param name="increaseDis"></param>
    /// <returns></returns>
    private int GenerateObstacleSet(GameObject newRoad, float[][] obstacleSet, int i, int difficult, int increaseDis)
    {
        // Turns hint mode off once the stored indicator string reaches four characters.
        if (DataReadWrite.GetSingleton().GetDisplayIndicator().Length >= 4)
        {
            displayIndicator = false;
        }

        // Row layout: [0] object name index, [1] and [2] local x and y, [3] z offset, [4] distance
        // step flag, and, when present, [5] award name index with [6] to [8] as its local x, y and
        // z.
        Vector3 newPos = new Vector3(0, 0, 0);
        newPos.x += obstacleSet[i][1];
        newPos.y += obstacleSet[i][2];
        // Z is the spacing times the step count plus the row's own offset; with increaseDis 2 and
        // a row z of 5, the object sits two DEFAULT_DIST spacings plus 5 along the road.
        newPos.z += RoadObjectConstant.DEFAULT_DIST[difficult] * increaseDis + obstacleSet[i][3];
        string name = RoadObjectConstant.DYNAMIC_OBJECT_NAMES[(int)obstacleSet[i][0]];
        GameObject objectPrefab = Resources.Load<GameObject>("Obstacle/Prefab/" + name + ArenaConstant.MIX_SUBFFIX);
        GameObject newObj = GameObject.Instantiate(objectPrefab, transform.position, newRoad.transform.rotation) as GameObject;
        // Parented only long enough to set a road-relative local position. Detaching keeps that
        // world placement, so the obstacle no longer follows the road and is not destroyed with
        // it; it is removed through obstacleQueue.
        newObj.transform.parent = newRoad.transform;
        newObj.transform.localPosition = newPos;
        newObj.transform.parent = null;
        // A Shirenhua placed on the positive-x side has its inner model turned to -110° about Y.
        if (name == "Shirenhua" && newPos.x > 0)
        {
            newObj.transform.FindChild("Shirenhua").localRotation = Quaternion.Euler(0, -110, 0);
        }
        //障碍物集合包含加速物品	
        if (obstacleSet[i].Length > 5)
        {
            // Rows longer than five entries carry an award and must then have at least nine
            // entries. The award is cloned from a scene object under Awards and positioned by the
            // same spacing rule.
            Vector3 awardPos = new Vector3(0, 0, 0);
            GameObject awardPrefab = GameObject.Find("Awards/" + RoadObjectConstant.DYNAMIC_AWARD_NAMES[(int)obstacleSet[i][5]]);
            GameObject newAward = GameObject.Instantiate(awardPrefab, transform.position, transform.rotation) as GameObject;
            awardPos.x += obstacleSet[i][6];
            awardPos.y += obstacleSet[i][7];
            awardPos.z += RoadObjectConstant.DEFAULT_DIST[difficult] * increaseDis + obstacleSet[i][8];
            newAward.transform.rotation = newRoad.transform.rotation;
            newAward.transform.parent = newRoad.transform;
            newAward.transform.localPosition = awardPos;

            // awardNum is the current accCount, plus one when restAccDis is at most 60 beyond the
            // award's z.
            float accAreaDis = 60f + awardPos.z;//加速奖励返回后的距离点
            int awardNum = RunnerBehaviour.accCount;
            if (RunnerBehaviour.restAccDis <= accAreaDis)
            {
                awardNum++;
            }
            // With awardNum above 1, an Award_Jump's children are drawn toward child 7. Children
            // below 7 lose z and children above 7 gain z by
            // abs(k-7)/(INIT_SPEED+awardNum-1)*(awardNum-1); child 7 stays put. With awardNum 2,
            // child 5 moves by 2/(INIT_SPEED+1).
            if (awardNum > 1 && RoadObjectConstant.DYNAMIC_AWARD_NAMES[(int)obstacleSet[i][5]].Equals("Award_Jump"))
            {//加速效果下的跳跃物品
                for (int k = 0; k < newAward.transform.childCount; k++)
                {
                    Vector3 award_pre = newAward.transform.GetChild(k).localPosition;
                    if (k < 7)
                    {//向前的圈圈需要往后靠
                        award_pre.z -= ((7f - k) / (ArenaConstant.INIT_SPEED + awardNum - 1)) * (awardNum - 1);
                    }
                    else if (k > 7)
                    {//向后的圈圈需要往前靠
                        award_pre.z += ((k - 7f) / (ArenaConstant.INIT_SPEED + awardNum - 1)) * (awardNum - 1);
                    }
                    newAward.transform.GetChild(k).localPosition = award_pre;
                }
            }
            // Detached like the obstacle and queued so ClearObstacle removes it with the next
            // road.
            newAward.transform.parent = null;
            obstacleQueue.Enqueue(newAward);
        }

        newObj.name = newObj.name + stopperIndex;
        stopperIndex++;
        obstacleQueue.Enqueue(newObj);

        //显示操作提示操作以及相关的障碍物
        if (displayIndicator)
        {
            // Each operation type is shown once. A type already contained in the saved string is
            // skipped; a new one is saved first and its hint is scheduled after that object's own
            // delay.
            Common.GUIDE_TYPE type = ArenaConstant.DYNAMIC_OBJECT_OPERATION[(int)obstacleSet[i][0]];
            if (!DataReadWrite.GetSingleton().GetDisplayIndicator().Contains("" + (int)type))
            {
                DataReadWrite.GetSingleton().SaveDisplayIndicator("" + (int)type);
                StartCoroutine(DisplayIndicatorAfterTime(ArenaConstant.OPERATION_SHOW_TIME[(int)obstacleSet[i][0]], type));
            }
        }
        //根据当前障碍物是否是重置距离的开关来动态设置距离
        if (obstacleSet[i][4] == 1)
        {
            // Rows flagged with 1 in column 4 push all later rows one spacing further. For flags
            // 1, 0, 1 the rows use steps 0, 1, 1 and 2 is returned.
            increaseDis++;
        }
        return increaseDis;
    }

    private IEnumerator DisplayIndicatorAfterTime(float waitTime, Common.GUIDE_TYPE type)
    {
        yield return new WaitForSeconds(waitTime);
        // The check happens after the wait, so a run that stopped or paused in the meantime shows
        // no hint.
        if (!RunnerBehaviour.isStop && !RunnerBehaviour.ifPause)
        { //赛道没有结束时显示操作提示的引导
            MessageUIController.ShowGuideTip(type);
        }
    }

}
