/*
 * Tracks the player's active tasks as template keys stored in UserDataManager.CurTasks.
 * GetCurTasks seeds that list with root tasks for the current mission. TaskGetReward replaces a
 * claimed key with that task's child tasks. GetNumByCondition maps a condition string to the
 * player's current progress value. CheckRed compares each active task's progress with its target,
 * broadcasts the Task event with whether any are reached, and tracks reached tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TaskManager : BaseSingleton<TaskManager>
{
    /// <summary>
    /// Reads from TaskTemplate.Lis() while dataCache is null. Nothing assigns dataCache, so every
    /// read goes to the template list.
    /// </summary>
    public List<TaskTemplate> DataCache { get { return dataCache == null ? TaskTemplate.Lis() : dataCache; } }
    private List<TaskTemplate> dataCache;
    public void Init()
    {
        // Ensures the active list is seeded when the game starts.
        GetCurTasks();
    }
    /// <summary>
    /// 获取当前父任务里面的可执行的子任务
    /// </summary>
    /// <returns></returns>
    public List<string> GetCurTasks()
    {
        // A non-empty stored list is returned as is. A null or empty list is rebuilt from the root
        // tasks.
        if (UserDataManager.instance.CurTasks != null && UserDataManager.instance.CurTasks.Count > 0)
        {
            return UserDataManager.instance.CurTasks;
        }
        List<string> taskKeys = new List<string>();
        List<TaskTemplate> taskTemlist = TaskTemplate.Lis();
        foreach (TaskTemplate taskTem in taskTemlist)
        {
            // Only tasks without a parent are roots. Child tasks enter the list through
            // TaskGetReward.
            if (taskTem.parent_task == 0)
            {
                // A mission_id of 0 matches any mission. Otherwise the task must belong to the
                // current mission.
                if (taskTem.mission_id == 0 || taskTem.mission_id == UserDataManager.instance.CurMissionId)
                {
                    taskKeys.Add(taskTem.key);
                }
            }
        }
        // The same list instance is stored and returned, so later edits through TaskGetReward
        // change the stored list.
        UserDataManager.instance.CurTasks = taskKeys;
        return taskKeys;
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="taskKey"></param>
    public void TaskGetReward(string taskKey)
    {
        // Removing a key not in the list does nothing. Children are found by comparing
        // parent_task, as a string, with the claimed key. For example, claiming "12" adds every
        // template whose parent_task is 12.
        UserDataManager.instance.CurTasks.Remove(taskKey);
        DataCache.ForEach(data =>
        {
            if (data.parent_task.ToString() == taskKey)
            {
                UserDataManager.instance.CurTasks.Add(data.key);
            }
        });
    }
    /// <summary>
    /// 按条件获取当前达成的数值
    /// </summary>
    /// <param name="condition">条件</param>
    /// <param name="execute_id">关卡或卡牌id</param>
    public int GetNumByCondition(string condition, int execute_id)
    {
        int count = 0;
        // Unknown conditions fall through and report 0.
        switch (condition)
        {
            case "dengji":
                count = UserDataManager.instance.Level;
                break;
            case "jiage":
                count = UserDataManager.instance.Main_income_lv;
                break;
            case "sudu":
                count = UserDataManager.instance.Main_speed_lv;
                break;
            case "shebei":
                count = UserDataManager.instance.Main_carrierNum_lv;
                break;
            case "renshu":
                count = UserDataManager.instance.Minor_lineCount_lv;
                break;
            case "pinlv":
                count = UserDataManager.instance.Minor_lineupRate_lv;
                break;
            case "ewaishouru":
                count = UserDataManager.instance.Minor_beverage_lv;
                break;
            case "ewaisudu":
                count = UserDataManager.instance.Minor_speed_lv;
                break;
            case "zengjiaewaishouru":
                count = UserDataManager.instance.Minor_income_lv;
                break;
            case "qiandao":
                count = UserDataManager.instance.Condition_qiandao_num;
                break;
            case "lixian":
                count = (int)UserDataManager.instance.HireManagerLv;
                break;
            case "lixianFirst":
                count = UserDataManager.instance.IsHireManager ? 1 : 0;
                break;
            case "shipin":
                count = UserDataManager.instance.Condition_rewardAd_num;
                break;
            case "guanqia":
                // Reports 1 once the current mission is at or past execute_id. For example,
                // mission 5 against id 3 gives 1.
                count = UserDataManager.instance.CurMissionId >= execute_id ? 1 :0;
                break;
            case "kapai":
                // Reports 1 if the card whose id is execute_id is owned.
                count = CardManager.instance.IsGet(execute_id.ToString()) ? 1 : 0;
                break;
            default:
                break;
        }


        return count;
       
    }

    public void CheckRed()
    {
        bool res = false;
        // An absent or empty list means nothing is reached.
        if (UserDataManager.instance.CurTasks == null || UserDataManager.instance.CurTasks.Count <= 0)
        {
            res = false;
        }
        else
        {
            UserDataManager.instance.CurTasks.ForEach(id =>
            {
                TaskTemplate taskTemplate = TaskTemplate.Tem(id);
                // A task counts as reached when progress is at least execute_value. For example,
                // Level 12 against a "dengji" value of 10 is reached.
                if (GetNumByCondition(taskTemplate.execute_condition, taskTemplate.execute_id) >= taskTemplate.execute_value)
                {
                    // The loop keeps going after the first hit so every reached task gets its
                    // tracking call.
                    res = true;
                    // Tracks only keys not yet recorded as sent. IsSentedTaskKeys records the key,
                    // so each reached task is tracked once.
                    if (!UserDataManager.instance.IsSentedTaskKeys(taskTemplate.key))
                    {
                        MagicTavernHelper.Track("achievement", UserDataManager.instance.CumulativeTime, taskTemplate.key);
                    }
                }
            });
        }
        // Sent even when false, so listeners can clear the marker.
        EventMgr.Notify<bool>(EventTypes.Task, res);
    }

    public void CheckRed(string condition, int execute_id = -1)
    {
        // This overload only checks its arguments. For "guanqia" and "kapai" an id is required and
        // the default of -1 logs an error. In every case it then returns without further work.
        if (condition == "guanqia" || condition == "kapai")
        {
            if (execute_id == -1)
            {
                Debug.LogError("任务检测有误！");
                return;
            }
        }
    }

}
