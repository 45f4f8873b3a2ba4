/*
 * Applies one run's results to saved progress through the DataReadWrite singleton: best score and
 * distance, peach and coin totals, and three task families read from GlobalConstant tables. Daily
 * tasks add run counts to a stored total and mark each threshold once; the pass task tracks
 * per-item progress and completes when all items are done. Achievements either accumulate or keep
 * the best single run, depending on their add type. Each newly met goal shows a localized tip, and
 * achievement or pass-item completion sets the task-update flag to "Y".
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;
using LitJson;


/// <summary>
/// 数据逻辑.主要用于制定游戏过程中数据计算的规则
/// </summary>
public class DataLogic
{
    //是否从服务器更新过任务系统
    public static bool updateFlag = false;

    /// <summary>
    /// 保存每局游戏的数据结果，如最高分；判断游戏任务是否完成并且保存
    /// </summary>
    /// <param name="peachNum">Peach number.</param>
    /// <param name="distance">Distance.</param>
    /// <param name="killXiaoGuaiNum">Kill xiao guai number.</param>
    /// <param name="killBossNum">Kill boss number.</param>
    /// <param name="curScore">Current score.</param>
    public static void SaveRunResult(int peachNum, int distance, int killXiaoGuaiNum, int killBossNum, int curScore, int coinNum)
    {

        // Totals are read and written back through the same singleton, so each call adds the run
        // once; calling this twice for one run counts it twice.
        DataReadWrite dataReadWrite = (DataReadWrite.GetSingleton());
        //保存最高分
        if (curScore > dataReadWrite.GetHighScore())
        {
            // The role is saved only together with a new high score, so it records who set the
            // record; a tie keeps the old record.
            dataReadWrite.SaveHighScore(curScore);
            dataReadWrite.SaveHighScoreRole((int)dataReadWrite.GetCurBattleRole());
        }

        // 保存最远距离
        if (distance > dataReadWrite.GetFarestDistance())
        {
            dataReadWrite.SaveFarestDistance(distance);
        }
        // Peaches and coins are added to running totals, while score and distance keep only the
        // maximum.
        dataReadWrite.SavePanTao(dataReadWrite.GetPanTao() + peachNum);
        dataReadWrite.SaveCoin(dataReadWrite.GetCoin() + coinNum);

        //判断任务是否完成
        TaskCompletion(peachNum, distance, killXiaoGuaiNum, killBossNum, curScore, RunnerBehaviour.usePropNum, true);

        //如果升级了，则通知服务器
        if (RunnerBehaviour.ifUpgrade)
        {
            HttpService.GetSingleton().UpgradeRole(RunnerBehaviour.currentRole);
        }

    }

    /// <summary>
    /// 任务完成逻辑
    /// </summary>
    public static void TaskCompletion(int peachNum, int distance, int killXiaoGuaiNum, int killBossNum, int curScore, int[] usePropNum, bool ifSaveData)
    {
        // With ifSaveData false, thresholds are still checked and completion flags and tips still
        // happen, but accumulated counts are not written back.
        DataReadWrite dataReadWrite = (DataReadWrite.GetSingleton());

        //------------------------  每日任务  --------------------------
        for (int i = 0; i < GlobalConstant.G_DailyTask.GetLength(0); i++)
        {
            // Each daily row is [task id, task type, threshold, threshold, ...]; thresholds start
            // at index 2, and flag slot j - 2 marks each level as reached. Flags are keyed by task
            // type and level, not by row id.
            int[] item = GlobalConstant.G_DailyTask[i];
            int completionNum = dataReadWrite.GetTaskCompletionNum(item[0]);
            //赛跑任务
            if (item[1] == (int)Common.TASK_TYPE.RUN_DISTANCE)
            {
                completionNum += distance;
                for (int j = 2; j < item.Length; j++)
                {
                    // Example: stored 800 plus a 300 m run gives 1100, so unclaimed thresholds 500
                    // and 1000 both fire in this call, each only once because its flag is then set
                    // to 1.
                    if (completionNum >= item[j] && dataReadWrite.GetEveryDayTaskRunMeter(j - 2) == 0)
                    {
                        dataReadWrite.SaveEveryDayTaskRunMeter(j - 2, 1);
                        DisplayDailyTaskTip(j, item, i);
                    }
                }
            }
            //击杀任务
            else if (item[1] == (int)Common.TASK_TYPE.KILL_MONSTER_TOTAL)
            {
                completionNum += killXiaoGuaiNum + killBossNum;
                for (int j = 2; j < item.Length; j++)
                {
                    if (completionNum >= item[j] && dataReadWrite.GetEveryDayTaskKillMonster(j - 2) == 0)
                    {
                        dataReadWrite.SaveEveryDayTaskKillMonster(j - 2, 1);
                        DisplayDailyTaskTip(j, item, i);
                    }
                }
            }
            //收集任务
            else if (item[1] == (int)Common.TASK_TYPE.COLLECT_PEACH)
            {
                completionNum += peachNum;
                for (int j = 2; j < item.Length; j++)
                {
                    if (completionNum >= item[j] && dataReadWrite.GetEveryDayTaskCollectPanTao(j - 2) == 0)
                    {
                        dataReadWrite.SaveEveryDayTaskCollectPanTao(j - 2, 1);
                        DisplayDailyTaskTip(j, item, i);
                    }
                }
            }
            //存储游戏过程中的信息
            if (ifSaveData)
            {
                // The daily total keeps growing until ResetDailyTask sets it back to 0.
                dataReadWrite.SaveTaskCompletionNum(item[0], completionNum);
            }
        }


        //------------------------  通关任务  --------------------------
        for (int i = 0; i < 1; i++)
        {

            // Only pass task 0 is checked, and once its state is non-zero it is skipped entirely,
            // item counts included.
            int taskState = dataReadWrite.GetPassTask(i);
            //只有未完成时才判断是否要执行完成
            if (taskState == 0)
            {
                // Cleared by any item still below its goal and not marked done earlier; an item
                // reached in this run keeps it true.
                bool allItemsDone = true;
                int[] item = GlobalConstant.G_SetTask[i];
                for (int j = 2; j < item.Length; j++)
                {
                    int preValue = dataReadWrite.GetPassTaskItemNum(i, j - 2);
                    // Items are fixed by position: item 0 adds distance, item 1 peaches, item 2
                    // all kills; any later item gets nothing added.
                    if (j == 2)
                    {
                        preValue += distance;
                    } else if (j == 3)
                    {
                        preValue += peachNum;
                    } else if (j == 4)
                    {
                        preValue += (killXiaoGuaiNum + killBossNum);
                    }
                    //在小目标达成任务且当前未完成
                    if (preValue >= item[j] && dataReadWrite.GetPassTaskItemState(i, j - 2) == 0)
                    {
                        //保存状态，且显示提示语句
                        dataReadWrite.SavePassTaskItemState(i, j - 2, 1);
                        // The tip key is built from the item's position, so each item needs a
                        // matching localization entry.
                        DisplaySetTaskTip(j, item, i);
                        DataReadWrite.GetSingleton().SaveIfTaskUpdate("Y");
                    }
                    //在没有达成大目标
                    else if (dataReadWrite.GetPassTaskItemState(i, j - 2) == 0)
                    {
                        allItemsDone = false;
                    }
                    //存储游戏过程中的信息
                    if (ifSaveData)
                    {
                        dataReadWrite.SavePassTaskItemNum(i, j - 2, preValue);
                    }
                }
                //设置大目标达成情况
                if (allItemsDone)
                {
                    // The whole pass task is marked done in the same call that finishes its last
                    // open item.
                    dataReadWrite.SavePassTask(i, 1);
                }
            }

        }

        //------------------------  成就任务  --------------------------
        for (int i = 0; i < GlobalConstant.G_Achievement_Task[0].Length; i++)
        {
            // Achievements use three parallel rows of G_Achievement_Task indexed by column i: row
            // 0 the task type, row 1 a parameter (prop index, role or monster type), row 2 the add
            // type. G_Achievement_ID and G_Achievement_Num share the same column.
            int preValue = dataReadWrite.GetTaskCompletionNum(GlobalConstant.G_Achievement_ID[i]);
            int taskId = GlobalConstant.G_Achievement_ID[i];
            //跑图任务
            if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.RUN_DISTANCE)
            {
                // ADD_BY_SELF accumulates across runs; otherwise the stored value is only replaced
                // by a higher single-run value. Example: stored 500 and a 300 run give 800 when
                // accumulating, but stay 500 otherwise.
                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    preValue += distance;
                }
                else if (distance > preValue)
                {
                    preValue = distance;
                }
                saveAchievementTask(preValue, taskId, i, true);
            }
            //击杀类任务
            else if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.KILL_MONSTER_TOTAL)
            {
                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    preValue += killXiaoGuaiNum + killBossNum;
                }
                else if (killXiaoGuaiNum + killBossNum > preValue)
                {
                    preValue = killXiaoGuaiNum + killBossNum;
                }
                saveAchievementTask(preValue, taskId, i, true);
            }
            //收集任务
            else if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.COLLECT_PEACH)
            {
                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    preValue += peachNum;
                }
                else if (peachNum > preValue)
                {
                    preValue = peachNum;
                }
                saveAchievementTask(preValue, taskId, i, true);
            }
            //道具使用任务
            else if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.USE_PROP)
            {
                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    // Row 1 picks which entry of usePropNum this achievement counts.
                    preValue += usePropNum[GlobalConstant.G_Achievement_Task[1][i]];
                }
                else if (usePropNum[GlobalConstant.G_Achievement_Task[1][i]] > preValue)
                {
                    preValue = usePropNum[GlobalConstant.G_Achievement_Task[1][i]];
                }
                saveAchievementTask(preValue, taskId, i, true);
            }
            //提升至人间任务
            else if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.RUN_TOTAL)
            {
                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    // Counts runs, one per call when accumulating; otherwise the value is checked
                    // unchanged.
                    preValue += 1;
                }
                saveAchievementTask(preValue, taskId, i, true);
            }
            //问鼎西天任务
            else if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.RUN_TOTAL_STAGE)
            {
                // Only columns whose parameter is ROLE_HOUZI are evaluated; others are not checked
                // but are still saved below.
                if (GlobalConstant.G_Achievement_Task[1][i] == (int)Common.ROLE_TYPE.ROLE_HOUZI)
                {
                    if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                    {
                        preValue += distance;
                    }
                    saveAchievementTask(preValue, taskId, i, true);
                }
            }
            else if (GlobalConstant.G_Achievement_Task[0][i] == (int)Common.TASK_TYPE.KILL_MONSTER_PER_TYPE)
            {

                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    // Per-type kills come from RunnerBehaviour's static array, not from the
                    // method's parameters.
                    preValue += RunnerBehaviour.killMonsterNumPerType[GlobalConstant.G_Achievement_Task[1][i]];
                }

                saveAchievementTask(preValue, taskId, i, true);

            }
            // Saved for every column, including types that match no branch, which just rewrite
            // their stored value.
            if (ifSaveData)
            {
                dataReadWrite.SaveTaskCompletionNum(taskId, preValue);
            }
        }
    }

    /// <summary>
    /// 在完成每日任务后的回调.显示任务完成提示
    /// </summary>
    public static void DisplayDailyTaskTip(int i, int[] item, int t)
    {
        // The key number is t+1, and "#" is replaced with the threshold that was met.
        //格式化出完成任务文字提示
        string strTmp = Localization.Get("TASK_EVERYDAY_TASK_DISP_" + (t + 1));
        strTmp = strTmp.Replace("#", item[i] + "");
        //显示文字
        GameViewMessage.gameViewMessage.StartCoroutine(MessageUIController.ShowMessageTip((
            "恭喜您完成" + strTmp + "任务"), 2f));
    }

    /// <summary>
    /// 在完成关卡任务时执行的回调.显示任务完成提示
    /// </summary>
    public static void DisplaySetTaskTip(int i, int[] item, int t)
    {
        //格式化出完成任务文字提示
        int j = i - 2;
        // Example: t 0 and i 3 build the key TASK_PASS1_ITEM_1, and item[3] replaces "#".
        string strKey = "TASK_PASS" + (t + 1).ToString() + "_ITEM_" + j.ToString();
        string strTmp = Localization.Get(strKey);
        strTmp = strTmp.Replace("#", item[i] + "");
        //显示文字
        GameViewMessage.gameViewMessage.StartCoroutine(MessageUIController.ShowMessageTip("恭喜您完成" + strTmp + "任务", 2f));
    }

    /// <summary>
    /// 保存成就任务
    /// </summary>
    /// <param name="preValue">Pre value.</param>
    /// <param name="taskId">Task identifier.</param>
    public static void saveAchievementTask(int preValue, int taskId, int t, bool isDisplayTip)
    {
        DataReadWrite dataReadWrite = (DataReadWrite.GetSingleton());
        // Completes only the first time the goal is met; state 1 makes later calls do nothing, so
        // SaveAchievementNum runs once per achievement.
        if (preValue >= GlobalConstant.G_Achievement_Num[t] && (dataReadWrite.GetAchievementState(taskId) == 0))
        {
            dataReadWrite.SaveAchievementState(taskId, 1);
            if (isDisplayTip)
            {
                DisplayAchievementTaskTip(t);
            }
            dataReadWrite.SaveAchievementNum();
            DataReadWrite.GetSingleton().SaveIfTaskUpdate("Y");
        }
    }


    /// <summary>
    /// 执行成就任务完成后的显示回调
    /// </summary>
    /// <param name="i">The index.</param>
    public static void DisplayAchievementTaskTip(int i)
    {
        //格式化出完成任务文字提示
        string strKey = "TASK_ACHIEVEMENT_" + i.ToString();
        string strTmp = Localization.Get(strKey);

        // A goal of 0 puts an empty string in place of "#" rather than "0".
        string strValue = GlobalConstant.G_Achievement_Num[i] == 0 ? string.Empty : GlobalConstant.G_Achievement_Num[i].ToString();
        strTmp = strTmp.Replace("#", strValue);
        //显示文字
        GameViewMessage.gameViewMessage.StartCoroutine(MessageUIController.ShowMessageTip("恭喜您完成" + strTmp + "任务", 2f));
    }



    /// <summary>
    /// Clears every daily level flag and sets each daily row's stored total to 0.
    /// </summary>
    public static void ResetDailyTask()
    {

        DataReadWrite dataReadWrite = (DataReadWrite.GetSingleton());

        for (int i = 0; i < GlobalConstant.G_DailyTask.GetLength(0); i++)
        {

            int[] item = GlobalConstant.G_DailyTask[i];
            //赛跑任务
            if (item[1] == (int)Common.TASK_TYPE.RUN_DISTANCE)
            {
                for (int j = 2; j < item.Length; j++)
                {
                    dataReadWrite.SaveEveryDayTaskRunMeter(j - 2, 0);
                }
            }
            //击杀任务
            else if (item[1] == (int)Common.TASK_TYPE.KILL_MONSTER_TOTAL)
            {

                for (int j = 2; j < item.Length; j++)
                {
                    dataReadWrite.SaveEveryDayTaskKillMonster(j - 2, 0);
                }
            }
            //收集任务
            else if (item[1] == (int)Common.TASK_TYPE.COLLECT_PEACH)
            {

                for (int j = 2; j < item.Length; j++)
                {
                    dataReadWrite.SaveEveryDayTaskCollectPanTao(j - 2, 0);
                }
            }
            //存储游戏过程中的信息
            dataReadWrite.SaveTaskCompletionNum(item[0], 0);
        }
    }

    /// <summary>
    /// 脚本调用完成成就任务的回调
    /// </summary>
    /// <param name="type">Type.</param>
    public static void CompleteAchievement(Common.TASK_TYPE type, bool showTip)
    {
        // Each column of the given type gains one when accumulating, or is rechecked at its stored
        // value otherwise, and is saved at once; showTip false completes it silently.
        for (int i = 0; i < GlobalConstant.G_Achievement_Task[0].Length; i++)
        {
            if (GlobalConstant.G_Achievement_Task[0][i] == (int)type)
            {
                int preValue = DataReadWrite.GetSingleton().GetTaskCompletionNum(GlobalConstant.G_Achievement_ID[i]);
                int taskId = GlobalConstant.G_Achievement_ID[i];
                if (GlobalConstant.G_Achievement_Task[2][i] == (int)Common.ADD_TYPE.ADD_BY_SELF)
                {
                    preValue += 1;
                }
                saveAchievementTask(preValue, taskId, i, showTip);
                DataReadWrite.GetSingleton().SaveTaskCompletionNum(taskId, preValue);

            }
        }
    }

}
