/*
 * Declares an empty data type for the shop panel that adds nothing to UIPanelData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using QFramework;

namespace QFramework
{
    public class UIShopPanelData : UIPanelData
    {
    }
}
