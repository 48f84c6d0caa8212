/*
 * Declares an empty subclass of UIPanelData that adds no members.
 */
namespace QFramework
{
    public class UIMainPanelData : UIPanelData
    {
    }
}
