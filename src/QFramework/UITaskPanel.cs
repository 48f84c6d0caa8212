/*
 * Builds the task list under Content. FlushTasks reuses child rows, creating copies of the first
 * child when more rows are needed, and hides rows left over. InitRow fills each row from
 * TaskTemplate and TaskManager's progress count. A claim calls TaskManager to grant the reward and
 * update the red dot, then rebuilds the whole list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UITaskPanelData : UIPanelData
	{
	}
	/// <summary>
	/// Task list: one row per current task key, with its text, progress and a claim button shown
	/// once the task is reached.
	/// </summary>
	public class UITaskPanel : UIPanel
	{
		public const string NAME = "UITaskPanel";
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public RectTransform Content;
		private UITaskPanelData mPrivateData = null;

		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UITaskPanelData ?? new UITaskPanelData();
		}
		protected override void OnOpen(IUIData uiData)
		{
			FlushTasks();
		}

		void FlushTasks()
		{
			// A copy, because claiming edits the saved list.
			List<string> keys = new List<string>(TaskManager.instance.GetCurTasks());
			// The first child is the template for new rows, so Content must hold at least one
			// child even when there are no tasks, or GetChild throws.
			Transform template = Content.GetChild(0);
			for (int i = 0; i < keys.Count; i++)
			{
				Transform row;
				if (i < Content.childCount) //复用
				{
					row = Content.GetChild(i);
				}
				else
				{
					row = UnityEngine.Object.Instantiate(template);
					// SetParent keeps the world transform by default, which can change the scale
					// under the new parent, so the scale is reset to one.
					row.SetParent(Content);
					row.localScale = Vector3.one;
				}
				row.gameObject.SetActive(true);
				InitRow(row, keys[i]);
			}
			// Hides rows beyond the task count rather than destroying them, so they can be reused
			// later.
			for (int i = keys.Count; i < Content.childCount; i++)
			{
				Content.GetChild(i).gameObject.SetActive(false);
			}
		}

		void InitRow(Transform row, string key)
		{
			TaskTemplate tem = TaskTemplate.Tem(key);
			int num = TaskManager.instance.GetNumByCondition(tem.execute_condition, tem.execute_id);
			row.Find("Des").GetComponent<LocalizationText>().KeyString = tem.task_des.ToString();
			row.Find("Progress").GetComponent<Text>().text = string.Format("{0}/{1}", num, tem.execute_value);
			Button btnGet = row.Find("BtnGet").GetComponent<Button>();
			// The claim button shows once the count reaches the target: for task 1, level 4 of 5
			// hides it and level 5 shows it.
			btnGet.gameObject.SetActive(num >= tem.execute_value);
			// Rows are reused, so the old listener is removed first. Otherwise one button would
			// claim every key it had been bound to.
			btnGet.onClick.RemoveAllListeners();
			btnGet.onClick.AddListener(() =>
			{
				TaskManager.instance.TaskGetReward(key);
				TaskManager.instance.CheckRed();
				// Rebuilds the list because claiming changes the current tasks. Tasks whose
				// parent_task is the claimed key may appear, and the claimed task's row may go.
				FlushTasks();
			});
		}

		protected override void RegisterUIEvent()
		{
			base.RegisterUIEvent();

			BtnClose.onClick.AddListener(() =>
			{
				CloseSelf();
			});
		}
		protected override void OnShow()
		{
		}
		protected override void OnHide()
		{
		}
		protected override void OnClose()
		{
		}
		public UITaskPanelData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UITaskPanelData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			Content = null;

			mData = null;
		}
	}
}
