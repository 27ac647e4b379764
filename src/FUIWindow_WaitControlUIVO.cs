/*
 * Opens the WaitControlUI component from the AllGlobal package. CreateWindow loads the package,
 * adds a new instance to GRoot and wraps it.
 */
using FairyGUI;
using UnityEngine;

public class FUIWindow_WaitControlUIVO : FUIWindowBase
{
    protected AllGlobal.UI_WaitControlUI _fui;

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/AllGlobal");
        AllGlobal.UI_WaitControlUI fui = AllGlobal.UI_WaitControlUI.CreateInstance();

        GRoot.inst.AddChild(fui);
        FUIWindow_WaitControlUIVO fuiWindow = new FUIWindow_WaitControlUIVO();
        fuiWindow.SetWindow(fui);
        return fuiWindow;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast throws if given a different component.
        _fui = (AllGlobal.UI_WaitControlUI)window;
    }
}
