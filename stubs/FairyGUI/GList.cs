// Stands in for FairyGUI's GList and its ScrollPane.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);

    // Every item is realised as a child. A virtual (looping) list keeps its children in view order:
    // child k shows item (first + k) % numItems, and scrolling re-renders them.
    public class GList : GComponent
    {
        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public readonly EventListener onClickItem = new EventListener();
        public readonly ScrollPane scrollPane;
        readonly Stack<GObject> _pool = new Stack<GObject>();
        bool _virtual;
        int _numItems, _firstIndex;

        public GList()
        {
            scrollPane = new ScrollPane(this);
        }

        public GObject AddItemFromPool()
        {
            return AddChild(_pool.Count > 0 ? _pool.Pop() : UIPackage.CreateObjectFromURL(defaultItem));
        }

        public void RemoveChildrenToPool()
        {
            while (numChildren > 0)
                _pool.Push(RemoveChildAt(numChildren - 1));
        }

        public void SetVirtualAndLoop()
        {
            _virtual = true;
        }

        public int numItems
        {
            get { return _virtual ? _numItems : numChildren; }
            set
            {
                _numItems = value;
                while (numChildren < value)
                    AddItemFromPool();
                while (numChildren > value)
                    _pool.Push(RemoveChildAt(numChildren - 1));
                if (_firstIndex >= value)
                    _firstIndex = 0;
                Render();
            }
        }

        void Render()
        {
            if (itemRenderer != null)
                for (int i = 0; i < numChildren; i++)
                    itemRenderer(_virtual ? (_firstIndex + i) % _numItems : i, GetChildAt(i));
        }

        public int GetFirstChildInView()
        {
            return _virtual ? _firstIndex : 0;
        }

        public int ItemIndexToChildIndex(int index)
        {
            return _virtual ? ((index - _firstIndex) % _numItems + _numItems) % _numItems : index;
        }

        public void ScrollToView(int index)
        {
            if (_virtual && _numItems > 0 && index % _numItems != _firstIndex)
            {
                _firstIndex = index % _numItems;
                Render();
            }
        }

        internal void ScrollBy(int step)
        {
            if (!_virtual || _numItems < 2)
                return;
            _firstIndex = (_firstIndex + step + _numItems) % _numItems;
            Render();
            // Here onScrollEnd fires at once, inside the ScrollLeft or ScrollRight call; FairyGUI
            // fires it when the scrolling motion has stopped.
            scrollPane.onScrollEnd.Call();
        }
    }

    public class ScrollPane
    {
        public readonly EventListener onScrollEnd = new EventListener();
        readonly GList _owner;

        internal ScrollPane(GList owner)
        {
            _owner = owner;
        }

        // One item (a page of the carousel) at a time.
        public void ScrollLeft(float ratio, bool ani)
        {
            // ratio and ani are ignored here, while FairyGUI moves by ratio times the scroll step
            // (or the page width in page mode) and animates when ani is true.
            _owner.ScrollBy(-1);
        }

        public void ScrollRight(float ratio, bool ani)
        {
            _owner.ScrollBy(1);
        }
    }
}
