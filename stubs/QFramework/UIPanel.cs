// Stand-in for the QFramework UI kit's panel base: IUIData, UIPanelData, QMsg, UILevel and UIPanel.
// Panels are opened and closed through UIMgr.
namespace QFramework
{
    public interface IUIData
    {
    }

    public class UIPanelData : IUIData
    {
    }

    public class QMsg
    {
    }

    public enum UILevel
    {
        Common,
        Forward,
        Toast,
    }

    /// <summary>
    /// Lifecycle, driven by UIMgr: OnInit then RegisterUIEvent when first opened; OnOpen then OnShow on every open;
    /// OnClose when closed; ClearUIComponents when the panel's object is destroyed at the end of that frame.
    /// </summary>
    public abstract class UIPanel : UnityEngine.MonoBehaviour
    {
        protected IUIData mUIData;

        protected virtual void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected virtual void OnInit(IUIData uiData)
        {
        }

        protected virtual void OnOpen(IUIData uiData)
        {
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnHide()
        {
        }

        protected virtual void OnClose()
        {
        }

        protected virtual void RegisterUIEvent()
        {
        }

        protected virtual void ClearUIComponents()
        {
        }

        public void CloseSelf() => UIMgr.Close(this);

        internal void Init(IUIData uiData)
        {
            mUIData = uiData;
            OnInit(uiData);
            RegisterUIEvent();
        }

        internal void Open(IUIData uiData)
        {
            OnOpen(uiData);
            OnShow();
        }

        internal void Close() => OnClose();

        private void OnDestroy() => ClearUIComponents();
    }
}
