/*
 * Wraps a package component whose only bound member is its first transition. CreateInstance builds
 * it by package and item name, ConstructFromXML binds the transition once the base class has built
 * it, and Dispose unregisters from NotificationCenter before base disposal.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace JiaoXue
{
    public partial class UI_Click : GComponent
    {
        public const string URL = "ui://3msou9f0ns3d5";

        public Transition t_click;

        public static UI_Click CreateInstance()
        {
            return (UI_Click)UIPackage.CreateObject("教学", "Click");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Bound by index, so adding a transition ahead of it in the package changes which
            // animation t_click refers to.
            t_click = GetTransitionAt(0);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
