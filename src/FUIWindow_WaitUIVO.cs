/*
 * Loads the AllGlobal package, adds a new WaitUI instance to GRoot and wraps it in this window.
 */
using FairyGUI;
using UnityEngine;

public class FUIWindow_WaitUIVO : FUIWindowBase
{
    protected AllGlobal.UI_WaitUI _fui;

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        AllGlobal.UI_WaitUI fui = AllGlobal.UI_WaitUI.CreateInstance();

        GRoot.inst.AddChild(fui);
        FUIWindow_WaitUIVO fuiWindow = new FUIWindow_WaitUIVO();
        fuiWindow.SetWindow(fui);
        return fuiWindow;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // Throws InvalidCastException for any other component.
        _fui = (AllGlobal.UI_WaitUI)window;
    }
}
