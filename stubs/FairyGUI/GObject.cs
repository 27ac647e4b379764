// Stands in for FairyGUI's GObject and its simple kinds (GImage, GGraph, GLoader, GGroup), GoWrapper, Stage and UIConfig.
using UnityEngine;

namespace FairyGUI
{
    public class GObject
    {
        public string name = "";
        public object data;
        public bool visible = true;
        public GGroup group;
        public bool touchable = true;
        public bool grayed;
        public float alpha = 1;
        public float x, y, width, height;
        public float scaleX = 1, scaleY = 1;
        public readonly EventListener onClick = new EventListener();
        public GComponent parent { get; internal set; }
        public bool isDisposed { get; private set; }
        int _sortingOrder;

        public bool enabled
        {
            set { grayed = !value; touchable = value; }
        }

        public Vector3 position
        {
            get { return new Vector3(x, y, 0); }
            set { x = value.x; y = value.y; }
        }

        // Children are kept in ascending sorting order (0 below all), as they are drawn.
        public int sortingOrder
        {
            get { return _sortingOrder; }
            set
            {
                if (_sortingOrder == value)
                    return;
                _sortingOrder = value;
                if (parent != null)
                    parent.AddChild(this);
            }
        }

        public GGraph asGraph { get { return this as GGraph; } }

        // Visible, and so is its group: a hidden group hides its members.
        public bool shown { get { return visible && (group == null || group.shown); } }

        public Vector2 LocalToRoot(Vector2 pt, GRoot r)
        {
            for (GObject o = this; o != null && o != r; o = o.parent)
                pt = new Vector2(pt.x * o.scaleX + o.x, pt.y * o.scaleY + o.y);
            return pt;
        }

        public Vector2 LocalToGlobal(Vector2 pt)
        {
            return LocalToRoot(pt, null);
        }

        public GTweener TweenFade(float endValue, float duration)
        {
            return GTween.To(alpha, endValue, duration).SetTarget(this, v => alpha = v);
        }

        // A tap as the player's finger would make it: ignored when this object or an ancestor is
        // hidden or untouchable; otherwise onClick bubbles up the parents, a list hears its item's
        // click (onClickItem) and a text input takes the focus.
        public void SimulateClick()
        {
            for (GObject o = this; o != null; o = o.parent)
                if (!o.shown || !o.touchable || o.isDisposed)
                    return;
            GTextInput.SetFocus(this as GTextInput);
            for (GObject o = this; o != null; o = o.parent)
            {
                o.onClick.Call();
                GList list = o.parent as GList;
                if (list != null)
                    list.onClickItem.Call(o);
            }
        }

        public virtual void Dispose()
        {
            if (isDisposed)
                return;
            isDisposed = true;
            if (parent != null)
                parent.RemoveChild(this);
        }
    }

    public class GImage : GObject
    {
    }

    public class GGroup : GObject
    {
    }

    public class GLoader : GObject
    {
        public string url, icon;
    }

    public class GGraph : GObject
    {
        public void SetNativeObject(GoWrapper obj)
        {
        }
    }

    public class GoWrapper
    {
        public GameObject wrapTarget;
        public bool supportStencil;
    }

    public static class Stage
    {
        // Set by the player while a touch is on a UI object.
        public static bool isTouchOnUI;

        // The text input that has the focus (a tap on it or RequestFocus), else null.
        public static GObject focus { get; internal set; }
    }

    public static class UIConfig
    {
        public static string defaultFont;
    }
}
