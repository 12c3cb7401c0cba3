// Stand-in for SRDebugger's debug panel service (no overlay here): the panel is only a visible flag, logged on change.
using UnityEngine;

namespace SRDebugger.Services
{
    public interface IDebugService
    {
        bool IsDebugPanelVisible { get; }
        void ShowDebugPanel(bool requireEntryCode = true);
        void HideDebugPanel();
    }
}

public static class SRDebug
{
    private class DebugService : SRDebugger.Services.IDebugService
    {
        public bool IsDebugPanelVisible { get; private set; }

        public void ShowDebugPanel(bool requireEntryCode = true)
        {
            IsDebugPanelVisible = true;
            Debug.Log("[srdebugger] panel shown");
        }

        public void HideDebugPanel()
        {
            IsDebugPanelVisible = false;
            Debug.Log("[srdebugger] panel hidden");
        }
    }

    public static SRDebugger.Services.IDebugService Instance { get; } = new DebugService();
}
