// Stands in for FairyGUI's GComponent, GRoot, GButton, GLabel, GProgressBar, Controller and Transition.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;

namespace FairyGUI
{
    public class GComponent : GObject
    {
        readonly List<GObject> _children = new List<GObject>();
        public readonly List<Controller> Controllers = new List<Controller>();
        internal readonly List<Transition> _transitions = new List<Transition>();

        public int numChildren { get { return _children.Count; } }

        public GObject AddChild(GObject child)
        {
            if (child.parent != null)
                child.parent.RemoveChild(child);
            int i = _children.Count;
            while (i > 0 && _children[i - 1].sortingOrder > child.sortingOrder)
                i--;
            _children.Insert(i, child);
            child.parent = this;
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            int i = _children.IndexOf(child);
            return i < 0 ? null : RemoveChildAt(i);
        }

        public GObject RemoveChildAt(int index, bool dispose = false)
        {
            GObject child = _children[index];
            _children.RemoveAt(index);
            child.parent = null;
            if (dispose)
                child.Dispose();
            return child;
        }

        public void RemoveChildren(int beginIndex, int endIndex, bool dispose)
        {
            if (endIndex < 0 || endIndex >= _children.Count)
                endIndex = _children.Count - 1;
            for (int i = beginIndex; i <= endIndex; i++)
                RemoveChildAt(beginIndex, dispose);
        }

        public GObject GetChildAt(int index)
        {
            return _children[index];
        }

        public GObject GetChild(string name)
        {
            return _children.Find(c => c.name == name);
        }

        public Controller GetControllerAt(int index)
        {
            return Controllers[index];
        }

        public Transition GetTransitionAt(int index)
        {
            return _transitions[index];
        }

        public Transition GetTransition(string name)
        {
            return _transitions.Find(t => t.name == name);
        }

        // Called once the children, controllers and transitions from the package are in place.
        public virtual void ConstructFromXML(XML xml)
        {
        }

        public override void Dispose()
        {
            if (isDisposed)
                return;
            for (int i = _children.Count - 1; i >= 0; i--)
                _children[i].Dispose();
            base.Dispose();
        }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;

        public static GRoot inst { get { return _inst ?? (_inst = new GRoot { name = "GRoot" }); } }
    }

    public class GButton : GComponent
    {
    }

    public class GLabel : GComponent
    {
    }

    public class GProgressBar : GComponent
    {
        public double max = 100;
        double _value;
        GTweener _tweener;

        public double value
        {
            get { return _value; }
            set
            {
                if (_tweener != null)
                    _tweener.Kill();
                _value = value;
            }
        }

        public GTweener TweenValue(double value, float duration)
        {
            if (_tweener != null)
                _tweener.Kill();
            // Unlike FairyGUI, whose TweenValue sets value to the target at once and tweens only
            // the displayed bar, here value itself follows the tween, so reading it before the
            // tween ends gives an in-between number.
            return _tweener = GTween.To((float)_value, (float)value, duration).SetTarget(this, v => _value = v);
        }
    }

    public class Controller
    {
        public readonly string name;
        public readonly int pageCount;
        int _selectedIndex;

        public Controller(string name, int pageCount)
        {
            this.name = name;
            this.pageCount = pageCount;
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= pageCount)
                    throw new Exception("Invalid selected index " + value + " of controller " + name);
                // Only the stored index changes here. In FairyGUI, setting selectedIndex also
                // fires the controller's onChanged event and updates the gear-bound properties of
                // the owner's children, while SetSelectedIndex skips the event.
                _selectedIndex = value;
            }
        }

        public void SetSelectedIndex(int value)
        {
            selectedIndex = value;
        }
    }

    public delegate void PlayCompleteCallback();

    public class Transition
    {
        public readonly string name;
        readonly GComponent _owner;
        readonly float _duration;
        readonly string[] _shows;
        GTweener _tweener;
        PlayCompleteCallback _onComplete;

        // shows: the children it makes visible while it plays and hides at its end.
        public Transition(GComponent owner, string name, float duration, string[] shows)
        {
            _owner = owner;
            this.name = name;
            _duration = duration;
            _shows = shows;
        }

        bool playing { get { return _tweener != null && !_tweener.killed; } }

        // A new play first ends the running one (its callback runs); the callback comes after the
        // duration, and never once the owner is disposed.
        public void Play(PlayCompleteCallback onComplete = null)
        {
            if (playing)
            {
                _tweener.Kill();
                Complete();
            }
            _onComplete = onComplete;
            Show(true);
            _tweener = GTween.To(0, 1, _duration).SetTarget(_owner, null).OnComplete(Complete);
        }

        void Show(bool show)
        {
            foreach (string n in _shows)
                _owner.GetChild(n).visible = show;
        }

        void Complete()
        {
            _tweener = null;
            Show(false);
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (cb != null)
                cb();
        }
    }
}
