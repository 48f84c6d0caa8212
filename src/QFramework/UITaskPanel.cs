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

		/// <summary>
		/// Task key shown on each row, by row index. Row buttons read it when clicked.
		/// </summary>
		private readonly List<string> m_rowKeys = new List<string>();
		/// <summary>
		/// Rows below this index already carry their claim listener.
		/// </summary>
		private int m_boundRows = 0;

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
			m_rowKeys.Clear();
			m_rowKeys.AddRange(TaskManager.instance.GetCurTasks());

			Transform template = Content.GetChild(0);
			for (int i = 0; i < m_rowKeys.Count; i++)
			{
				Transform row;
				if (i < Content.childCount) //复用
				{
					row = Content.GetChild(i);
				}
				else
				{
					row = UnityEngine.Object.Instantiate(template);
					row.SetParent(Content);
					row.localScale = Vector3.one;
				}
				// The listener reads the row's key at click time, so it is added once per row and
				// a refresh never touches the listeners of the button being clicked.
				if (i >= m_boundRows)
				{
					int index = i;
					Button btnGet = row.Find("BtnGet").GetComponent<Button>();
					btnGet.onClick.RemoveAllListeners();
					btnGet.onClick.AddListener(() =>
					{
						if (index < m_rowKeys.Count)
						{
							GetReward(m_rowKeys[index]);
						}
					});
					m_boundRows = i + 1;
				}
				row.gameObject.SetActive(true);
				InitRow(row, m_rowKeys[i]);
			}
			for (int i = m_rowKeys.Count; i < Content.childCount; i++)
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
			row.Find("BtnGet").gameObject.SetActive(num >= tem.execute_value);
		}

		void GetReward(string key)
		{
			TaskTemplate tem = TaskTemplate.Tem(key);
			if (TaskManager.instance.GetNumByCondition(tem.execute_condition, tem.execute_id) < tem.execute_value)
			{
				return;
			}
			TaskManager.instance.TaskGetReward(key);
			TaskManager.instance.CheckRed();
			FlushTasks();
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
