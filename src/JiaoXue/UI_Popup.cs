/*
 * Wraps a package component that exposes a single text field. CreateInstance builds it by package
 * and item name, ConstructFromXML binds child 1 after the base class has built the children, and
 * Dispose unregisters from NotificationCenter before tearing down.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace JiaoXue
{
    public partial class UI_Popup : GComponent
    {
        public const string URL = "ui://3msou9f0ns3d3";

        public GTextField m_text;

        public static UI_Popup CreateInstance()
        {
            return (UI_Popup)UIPackage.CreateObject("教学", "Popup");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 has no field; the cast throws if child 1 is not a text field.
            m_text = (GTextField)GetChildAt(1);
        }
        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            base.Dispose();
        }
    }
}
