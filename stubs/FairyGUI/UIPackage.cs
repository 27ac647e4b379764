// Stands in for FairyGUI's UIPackage and UIObjectFactory; a package is the plain text file described in the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public class UIPackage
    {
        static readonly List<UIPackage> _packages = new List<UIPackage>();
        public string name { get; private set; }
        public string id { get; private set; }
        string _assetPath;
        readonly Dictionary<string, PackageItem> _items = new Dictionary<string, PackageItem>();

        class PackageItem
        {
            public UIPackage owner;
            public string name, id, type;
            public readonly List<string[]> lines = new List<string[]>();
            public string url { get { return "ui://" + owner.id + id; } }
        }

        // Reads the TextAsset at assetPath (e.g. "UI/ZhuJieMian"); adding it again returns the same package.
        public static UIPackage AddPackage(string assetPath)
        {
            UIPackage pkg = _packages.Find(p => p._assetPath == assetPath);
            if (pkg != null)
                return pkg;
            TextAsset asset = Resources.Load<TextAsset>(assetPath);
            if (asset == null)
                throw new Exception("UI package not found: " + assetPath);
            pkg = new UIPackage { _assetPath = assetPath };
            PackageItem item = null;
            foreach (string raw in asset.text.Split('\n'))
            {
                int hash = raw.IndexOf('#');
                string[] w = (hash < 0 ? raw : raw.Substring(0, hash)).Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0)
                    continue;
                if (w[0] == "package")
                {
                    pkg.name = w[1];
                    pkg.id = w[2];
                }
                else if (w[0] == "component" || w[0] == "image")
                {
                    item = new PackageItem { owner = pkg, name = w[1], id = w[2], type = w[0] == "image" ? "image" : w.Length > 3 ? w[3] : "component" };
                    pkg._items[item.name] = item;
                }
                else
                    item.lines.Add(w);
            }
            _packages.Add(pkg);
            return pkg;
        }

        /// <summary>
        /// This matches only the asset path given to AddPackage, whereas FairyGUI's RemovePackage
        /// takes the package's id or name. A name or id passed here removes nothing.
        /// </summary>
        public static void RemovePackage(string assetPath)
        {
            _packages.RemoveAll(p => p._assetPath == assetPath);
        }

        static UIPackage GetPackage(string nameOrId)
        {
            return _packages.Find(p => p.name == nameOrId || p.id == nameOrId);
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetPackage(pkgName);
            PackageItem item;
            return pkg != null && pkg._items.TryGetValue(resName, out item) ? Create(item) : null;
        }

        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetPackage(pkgName);
            PackageItem item;
            return pkg != null && resName != null && pkg._items.TryGetValue(resName, out item) ? item.url : null;
        }

        internal static GObject CreateObjectFromURL(string url)
        {
            foreach (UIPackage pkg in _packages)
                foreach (PackageItem item in pkg._items.Values)
                    if (item.url == url)
                        return Create(item);
            throw new Exception("UI item not found: " + url);
        }

        // "Name" in this package or "PackageName/Name" in another.
        PackageItem Resolve(string reference)
        {
            int slash = reference.IndexOf('/');
            UIPackage pkg = slash < 0 ? this : GetPackage(reference.Substring(0, slash));
            PackageItem item = null;
            if (pkg == null || !pkg._items.TryGetValue(reference.Substring(slash + 1), out item))
                throw new Exception("UI item not found: " + reference + " (package " + name + ")");
            return item;
        }

        // The class registered for the item's URL, else the one its extension implies; then its
        // controllers, children and transitions, and last ConstructFromXML.
        static GObject Create(PackageItem item)
        {
            if (item.type == "image")
                return new GImage { name = item.name };
            Type type;
            GComponent com;
            if (UIObjectFactory._extensions.TryGetValue(item.url, out type))
                com = (GComponent)Activator.CreateInstance(type);
            else if (item.type == "button")
                com = new GButton();
            else if (item.type == "label")
                com = new GLabel();
            else if (item.type == "progress")
                com = new GProgressBar();
            else
                com = new GComponent();
            com.name = item.name;
            foreach (string[] w in item.lines)
            {
                if (w[0] == "controller")
                    com.Controllers.Add(new Controller(w[1], int.Parse(w[2])));
                else if (w[0] == "transition")
                    com._transitions.Add(new Transition(com, w[1], float.Parse(w[2], CultureInfo.InvariantCulture), w[3..]));
                else if (w[0] == "child")
                {
                    GObject child = CreateChild(item.owner, w);
                    child.name = w[2];
                    child.visible = Array.IndexOf(w, "hidden", 3) < 0;
                    com.AddChild(child);
                }
            }
            foreach (string[] w in item.lines)
                if (w[0] == "child" && w[1] == "group")
                    for (int i = 3; i < w.Length && w[i] != "hidden"; i++)
                        com.GetChild(w[i]).group = (GGroup)com.GetChild(w[2]);
            // This receives an empty XML, while FairyGUI passes the component's own XML
            // description. Overrides of ConstructFromXML therefore find no attributes or elements
            // in it here.
            com.ConstructFromXML(new XML());
            return com;
        }

        static GObject CreateChild(UIPackage pkg, string[] w)
        {
            switch (w[1])
            {
                case "image": return new GImage();
                case "graph": return new GGraph();
                case "loader": return new GLoader();
                case "text": case "richtext": return new GTextField { text = w.Length > 3 && w[3] != "hidden" ? w[3] : null };
                case "input": return new GTextInput();
                case "group": return new GGroup();
                case "list":
                    GList list = new GList();
                    if (w.Length > 3)
                    {
                        list.defaultItem = pkg.Resolve(w[3]).url;
                    }
                    return list;
                default: return Create(pkg.Resolve(w[3]));
            }
        }
    }

    public static class UIObjectFactory
    {
        internal static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type)
        {
            _extensions[url] = type;
        }
    }
}
