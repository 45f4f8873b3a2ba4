/*
 * Holds static lookup tables for roles, daily tasks, set tasks and achievements, for the game's
 * identity and version, and for billing points. Many tables are parallel arrays that share one
 * index, so their lengths must stay equal. HttpService reads the platform id, the version string,
 * the achievement ids and the set-task rows from here when it builds JSON request bodies, so
 * changing a row's shape changes what is sent to the server.
 */
using UnityEngine;

namespace Com.MelteZa.XiYou.Common
{
    public class GlobalConstant
    {
        /// <summary>
        /// There are eight slots, indexed by role position. The life tables give every slot the
        /// same basic value and the same maximum.
        /// </summary>
        public static int[] G_IniRoleLife = { StatConstant.roleBasicBlood, StatConstant.roleBasicBlood, StatConstant.roleBasicBlood, StatConstant.roleBasicBlood, StatConstant.roleBasicBlood, StatConstant.roleBasicBlood, StatConstant.roleBasicBlood, StatConstant.roleBasicBlood };
        public static int[] G_MaxRoleLife = { StatConstant.roleMaxBlood, StatConstant.roleMaxBlood, StatConstant.roleMaxBlood, StatConstant.roleMaxBlood, StatConstant.roleMaxBlood, StatConstant.roleMaxBlood, StatConstant.roleMaxBlood, StatConstant.roleMaxBlood };
        /// <summary>
        /// Slots 0 to 3 take the role attack constants and slots 4 to 7 take the pet constants, so
        /// a role's index decides which pair applies to it.
        /// </summary>
        public static int[] G_IniRoleAttack = { StatConstant.roleAttackBasicHurt, StatConstant.roleAttackBasicHurt, StatConstant.roleAttackBasicHurt, StatConstant.roleAttackBasicHurt, StatConstant.petAttackBasicHurt, StatConstant.petAttackBasicHurt, StatConstant.petAttackBasicHurt, StatConstant.petAttackBasicHurt };
        public static int[] G_MaxRoleAttack = { StatConstant.roleMaxHurt, StatConstant.roleMaxHurt, StatConstant.roleMaxHurt, StatConstant.roleMaxHurt, StatConstant.petMaxHurt, StatConstant.petMaxHurt, StatConstant.petMaxHurt, StatConstant.petMaxHurt };
        public static int[] G_MaxRoleLevel = { 25, 25, 25, 25, 25, 25, 25, 25 };

        public static string[] G_RoleIntroduction = { "Houzi_Desc", "Baigujing_Desc", "Longnv_Desc",
                                                      "Change_Desc", "Pet_Huli_Desc", "Pet_Tuli_Desc"};


        public static int[][] G_DailyTask = new int[][]{
            new int[]{1003,2,5,10,15,20},
            new int[]{1001,1,1000,2000,4000,8000},
            new int[]{1002,3,100,200,400,800}
        };

        public static int[][] G_DailyTask_Award = new int[][]{
            new int[]{1,1,100,100,100,100},
            new int[]{1,1,50,100,100,150},
            new int[]{1,1,50,100,100,150},
        };

        /// <summary>
        /// HttpService reads element 0 of each row as the task id. It sends every element from
        /// index 2 onward as one part, so these five-element rows give parts 0, 1 and 2, and adding
        /// a column adds a part to the request.
        /// </summary>
        public static int[][] G_SetTask = new int[][]{
            new int[]{0,-1,2000,500,10},
            new int[]{1,-1,2000,500,10},
        };

        public static int[][] G_SetTask_Award = new int[][]{
            new int[]{1,1,1000,20},
            new int[]{2,1,1000,20},
        };

        /// <summary>
        /// There are 21 ids. Position i here matches column i of every G_Achievement_Task row and
        /// of G_Achievement_Num, G_Achievement_Award_Type and G_Achievement_Award. HttpService
        /// loops to G_Achievement_Task[0].Length and indexes this array with the same i, so all of
        /// these must keep the same length.
        /// </summary>
        public static int[] G_Achievement_ID = new int[]{
            2001, 2002, 2003, 2004, 2005, 2006, 2007,
            2008, 2009, 2010, 2011, 2012, 2013, 2014,
            2015, 2016, 2017, 2018, 2019, 2020, 2021};

        public static int[][] G_Achievement_Task = new int[][]{
            new int[]{1,2,3,4,4,4,4,4,4,4,4,4,5,6,6,7,8,9,9,10,10},
            new int[]{-1,-1,-1,1,2,3,4,5,6,7,8,9,-1,1,2,-1,-1,1,2,1,2},
            new int[]{1,1,1,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2},
        };

        public static int[] G_Achievement_Num = new int[]{//任务所需的次数
            1000,12,300,20,5,10,20,40,
            80,30,10,60,20,0,0,   
            5,60,2000,2000,60,60
        };

        /// <summary>
        /// Each entry is one of two reward kinds. It pairs by position with the amount in
        /// G_Achievement_Award; for example, index 0 gives "pantao" 400.
        /// </summary>
        public static string[] G_Achievement_Award_Type = new string[]{
            "pantao","jinbi","pantao", 
            "jinbi","pantao","pantao",
            "jinbi","jinbi","jinbi",
            "pantao","pantao","jinbi",
            "jinbi","jinbi","jinbi",
            "jinbi","jinbi","pantao",
            "pantao","jinbi","jinbi"
        };


        public static string[] mIconName = new string[] { 
            "TaskIcon",
        };

        public static int[] G_Achievement_Award = new int[]{
            400,10,400,
            10,200,400,
            10,20,30,
            400,400,10,
            10,10,10,
            10,20,400,
            400,10,10
        };


        public static string G_TASK_PREFIX = "TASK_";
        public static string G_SET_PREFIX = "SET_";


        //游戏版本号
        public static string Game_Version = "1.0.0";
        /// <summary>
        /// Sent as the platform id in the version-check, registration and recharge request bodies.
        /// </summary>
        public static int PLATFORM_ID = 11;
        public static string GAME_NAME = "跑呀跑之西游战斗跑酷"; //游戏名
        public static string CORP_NAME = "样例工作室"; //公司名  
        public static string SERVICE_TEL = string.Empty;   //客服联系方式  

        //计费相关
        public static string[] BillingIndexArray = new string[] {"001","002","003","004","005","006","007","008","009","010"}; //计费点列表
        /// <summary>
        /// BillingIndexArray, BillingAmount and BillingType are parallel arrays of ten entries
        /// each. For example, position 0 is point "001" with amount 30 and type "3".
        /// </summary>
        public static float[] BillingAmount = new float[] { 30, 2, 2, 3, 4, 6, 10, 6, 12, 30 }; //计费点对应的金额

        public static string[] BillingType = new string[] { "3", "3", "1", "1", "1", "1", "1", "2", "2", "2" }; //计费点对应的计费类型
    }
}
