using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using QFramework;

namespace QFramework
{
	public class UIGetGiftPanelData : UIPanelData
	{
		public int cardKey;
		public int chip;
	    public int source;
	}
}
