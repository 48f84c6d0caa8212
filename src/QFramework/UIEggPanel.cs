/*
 * Prepares the egg-machine panel. It keeps the passed data, whose source OnOpen later forwards to
 * the gift panel, and rewinds the Animator on the object tagged egg to the start of its Idle
 * state.
 */
using UnityEngine;

namespace QFramework
{
	public partial class UIEggPanel : UIPanel
    {
        override protected void ProcessMsg(int eventId, QMsg msg)
        {
        }

        override protected void OnInit(IUIData uiData)
        {
            mData = uiData as UIEggPanelData ?? new UIEggPanelData();
            EggAnimator =
		GameObject.FindWithTag("egg").GetComponent<Animator>();
            EggAnimator.Play("Idle", 0, 0);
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
