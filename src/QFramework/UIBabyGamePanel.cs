/*
 * Lifecycle half of the panel whose fields are bound in the designer half. Only initialization
 * does work: it stores the passed data, or a fresh default when none of the right type arrives.
 * Every other hook is empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
	public partial class UIBabyGamePanel : UIPanel
    {
        override protected void ProcessMsg(int eventId, QMsg msg)
        {
        }

        override protected void OnInit(IUIData uiData)
        {
            mData = uiData as UIBabyGamePanelData ?? new UIBabyGamePanelData();
        }

        override protected void OnOpen(IUIData uiData)
        {
        }

        override protected void OnShow()
		{

		}

		override protected void OnHide()
		{

		}


		override protected void OnClose()
		{

		}
	}
}
