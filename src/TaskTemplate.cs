/*
 * Stores the task rows in one static dictionary keyed by a string. Dic fills it on its first call,
 * and Tem and Lis call Dic first, so either one can be called at any time. Tem joins its arguments
 * with ":" into one exact key, and Lis gathers every row whose key starts with the joined prefix.
 * The rows form two chains: task 1 leads to 5, and task 2 leads to 4 and then 6. Tasks 1, 2, 3 and
 * 7 are roots.
 */
using System.Collections.Generic;

/// <summary>
/// Task table. Root tasks have parent_task 0; claiming a task opens the tasks whose parent_task is
/// its key. mission_id 0 means every mission. A task is reached when the count of its
/// execute_condition (see TaskManager.GetNumByCondition) reaches execute_value.
/// </summary>
public class TaskTemplate
{
	public string key;
	/// <summary>
	/// A key into LocalizationTable: UITaskPanel shows key 8001 for task 1.
	/// </summary>
	public int task_des;	//task_des
	public int parent_task;	//parent_task
	public int mission_id;	//mission_id
	public string execute_condition;	//execute_condition
	/// <summary>
	/// Which item the condition counts, such as card 101 for kapai or mission 2 for guanqia. It is
	/// 0 when the condition needs none.
	/// </summary>
	public int execute_id;	//execute_id
	public int execute_value;	//execute_value

	public static List<TaskTemplate> Lis(params object[] keys)
	{
		Dic();
		string str = string.Empty;
		foreach (var key in keys)
		{
			// Every key is followed by ":", so Lis(1) builds "1:". With no arguments the prefix is
			// empty and every row matches.
			str = str + key.ToString() + ":";
		}
		List<TaskTemplate> list = new List<TaskTemplate>();
		foreach (var item in msData)
		{
			// The ":" is appended to the key as well, so prefix "1:" matches key "1" but not key
			// "12".
			if ((item.Key + ":").StartsWith(str))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, TaskTemplate> Dic()
	{
		if (!msIsInit)
		{
			// The flag is set before the rows are added, so a call made during filling would not
			// add the rows a second time.
			msIsInit = true;
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "1";
				tmp.task_des = 8001;
				tmp.parent_task = 0;
				tmp.mission_id = 0;
				tmp.execute_condition = "dengji";
				tmp.execute_id = 0;
				tmp.execute_value = 5;
				msData.Add(tmp.key, tmp);
			}
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "2";
				tmp.task_des = 8002;
				tmp.parent_task = 0;
				tmp.mission_id = 1;
				tmp.execute_condition = "shebei";
				tmp.execute_id = 0;
				tmp.execute_value = 10;
				msData.Add(tmp.key, tmp);
			}
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "3";
				tmp.task_des = 8003;
				tmp.parent_task = 0;
				tmp.mission_id = 0;
				tmp.execute_condition = "qiandao";
				tmp.execute_id = 0;
				tmp.execute_value = 1;
				msData.Add(tmp.key, tmp);
			}
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "4";
				tmp.task_des = 8004;
				tmp.parent_task = 2;
				tmp.mission_id = 1;
				tmp.execute_condition = "jiage";
				tmp.execute_id = 0;
				tmp.execute_value = 20;
				msData.Add(tmp.key, tmp);
			}
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "5";
				tmp.task_des = 8005;
				tmp.parent_task = 1;
				tmp.mission_id = 0;
				tmp.execute_condition = "kapai";
				tmp.execute_id = 101;
				tmp.execute_value = 1;
				msData.Add(tmp.key, tmp);
			}
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "6";
				tmp.task_des = 8006;
				tmp.parent_task = 4;
				tmp.mission_id = 1;
				tmp.execute_condition = "guanqia";
				tmp.execute_id = 2;
				tmp.execute_value = 1;
				msData.Add(tmp.key, tmp);
			}
			{
				TaskTemplate tmp = new TaskTemplate();
				tmp.key = "7";
				tmp.task_des = 8007;
				tmp.parent_task = 0;
				tmp.mission_id = 2;
				tmp.execute_condition = "lixianFirst";
				tmp.execute_id = 0;
				tmp.execute_value = 1;
				msData.Add(tmp.key, tmp);
			}
		}
		return msData;
	}

	public static TaskTemplate Tem(params object[] keys)
	{
		Dic();
		// Throws IndexOutOfRangeException when called with no arguments, because keys[0] is read.
		System.Text.StringBuilder str = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				str.Append(":").Append(keys[i].ToString());
			}
		}
		TaskTemplate tmp;
		if (msData.TryGetValue(str.ToString(), out tmp))
		{
			return tmp;
		}
		// Returns null for an unknown key, and callers such as UITaskPanel.InitRow read its fields
		// without checking.
		return null;
	}

    /// <summary>
    /// Static and shared by every caller. It is filled once by Dic and never cleared.
    /// </summary>
    protected static Dictionary<string, TaskTemplate> msData = new System.Collections.Generic.Dictionary<string, TaskTemplate>();
    protected static bool msIsInit = false;
}
