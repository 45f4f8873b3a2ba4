/*
 * Declares the game's shared enumerations: monster, item, role, card and prop kinds, sound and
 * music cues, billing products, HTTP operations and response codes, guide directions, and task and
 * award categories. Members with explicit numbers keep those values when others are added.
 * Implicitly numbered ones, such as COMMON_SOUND, shift if a member is inserted before them.
 */
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Numbering starts at 1, so default(MONSTER_TYPE), which is 0, matches no member. The same
    /// holds for TASK_BIG_TYPE, TASK_TYPE and AWARD_TYPE.
    /// </summary>
    public enum MONSTER_TYPE
    {
        LANGREN = 1,//狼人
        XIANGBING = 2//象兵
    }

    public enum DAOJU_TYPE
    {
        DAOJU_ZHENLAOJUNDANLU = 0,//真老君蛋炉
        DAOJU_JINDOUYUN = 1,//筋斗云
        DAOJU_JINZHONGZHAO = 2,//紧箍罩
        DAOJU_JULINGZHENSHEN = 3,//聚灵真身
        DAOJU_YINYANGHULU = 4,//阴阳葫芦
        DAOJU_LAOJUNDANLU = 5,//老君蛋炉
        DAOJU_ZHANSHENFUTI = 6,//斩神符体
        DAOJU_FANTUAN = 7,//饭团
        DAOJU_YIWANFAN = 8,//一碗饭
        DAOJU_SHUIGUOLAN = 9,//水果篮
    }

    public enum COMMON_SOUND
    {
        /// <summary>
        /// Only SOUND_RUN is numbered. Each later member is one more than the one before, so
        /// BUTTON_CLICK is 1 and DROP_TRAP_FEMALE is 25.
        /// </summary>
        SOUND_RUN = 0,
        BUTTON_CLICK,
        SOUND_UPGRADE,
        FLY_CLOUD,
        SOUND_HIT,
        MOVE_SIDE,
        ROLL_ROCK,
        ATTACK,
        ATTACK_HIT,
        PICKUP_PEACH,
        MONSTER_DEAD,
        PICKUP_PROP,
        DESTROY_OBSTACLE,
        VINE,
        FIRE_ATTACK,
        PORTAL_ATTACK,
        DROP_TRAP,
        ADD_COIN,
        ADD_PEACH,
        STONE_HIT,
        CHEER,
        SADNESS,
        TUDI_SHOW,
        FUSHEN_SHOW,
        GOD_GONE,
        DROP_TRAP_FEMALE
    }

    public enum BILLING_TYPE
    {
        /// <summary>
        /// No member is numbered, so ZHENLAOJUNDANLU is 0 and JINBI_500 is 9.
        /// </summary>
        ZHENLAOJUNDANLU,
        JINDOUYUN,
        FUHUO_1,
        FUHUO_2,
        FUHUO_3,
        FUHUO_4,
        FUHUO_5,
        JINBI_100,
        JINBI_200,
        JINBI_500
    }

    public enum ROLE_TYPE
    {
        ROLE_HOUZI = 0,//悟空
        ROLE_BAIGUJING = 1,//白骨精
        ROLE_LONGNV = 2,//龙女
        ROLE_CHANGE = 3,//长兰
        PET_HULI = 4,//小狐狸
        PET_TUZI = 5,//小兔子
        ROLE_TANGSANZANG = 6,//唐三藏
        ROLE_ZHUBAJIE = 7,//猪八戒
        ROLE_SHASENG = 8//沙僧
    }

    public enum CARD_TYPE
    {
        bijianka = 0,
        bihuoka = 1,
        bileika = 2
    }

    public enum HTTP_OPERATION
    {
        NORMAL = 0,
        REGISTER = 1,
        LOGIN = 2,
        VERSION_CHECK = 3,
		EMAIL = 4,
		ACTIVE_ROLE = 5,
		UPGRADE_ROLE=6,
		SUBMIT_TASK=7,
		SUBMIT_PLAYER_INFO=8,
		SUBMIT_ATTENDANCE=9,
		SYNCINFO=10,
		ACTIVITY=11,
		ACTIVITY_LOGO=12,
		FRIEND=13,
		ACTIVE_PROP=14,
		UPGRADE_PROP=15,
		CONFIRM_MAIL=16,
		DOWNLOAD_VERSION=17,
		CONFIRM_TASK=18,
        RECHARGE = 19
    }

    public enum RESPONSE_STATUS
    {
        /// <summary>
        /// Each value equals its HTTP status code, so an integer status can be cast straight to
        /// this enum.
        /// </summary>
        STATUS_200 = 200,
        STATUS_404 = 404,
        STATUS_405 = 405,
        STATUS_500 = 500,
    }

    public enum PROP_TYPE
    {
        PROP_BAOHUZHAO = 1001,
        PROP_DINGSHENFU = 1002,
        PROP_JINGGANGZHUO = 1003
    }

    public enum GUIDE_TYPE
    {
        GUIDE_UP = 0,
        GUIDE_DOWN,
        GUIDE_LEFT,
        GUIDE_RIGHT
    }

    public enum MUSIC_TYPE
    {
        run_stage1 = 0,
        fushen
    }

    public enum SOUND_TYPE
    {
        SOUND_JUMP = 0,
        SOUND_FAIL
    }

    public enum TASK_BIG_TYPE
    {
        /// <summary>
        /// PassTaskCtrl passes SET_TASK and AchievementItem passes ACHIEVEMENT_TASK to
        /// HttpService.GetTaskAward.
        /// </summary>
        EVERYDAY_TASK = 1,
        SET_TASK = 2,
        ACHIEVEMENT_TASK = 3
    }

    public enum TASK_TYPE
    {
        RUN_DISTANCE = 1,
        KILL_MONSTER_TOTAL = 2,
        COLLECT_PEACH = 3,
        USE_PROP = 4,
        REVIVE = 5,
        KILL_FIRST_BOSS = 6,
        UPGRADE_PROP = 7,
        RUN_TOTAL = 8,
        RUN_TOTAL_STAGE = 9,
        KILL_MONSTER_PER_TYPE = 10
    }

    public enum AWARD_TYPE
    {
        AWARD_PANTAO = 1,
        AWARD_JINBI = 2,
        AWARD_ROLE = 3
    }

    public enum ADD_TYPE
    {
        /// <summary>
        /// The only member has value 2; no member is 0 or 1.
        /// </summary>
        ADD_BY_SELF = 2
    }
}
