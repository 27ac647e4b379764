// Stands in for FairyGUI.Utils: XML (what ConstructFromXML receives), XMLUtils and UBBParser.
using System.Text.RegularExpressions;

namespace FairyGUI.Utils
{
    /// <summary>
    /// This carries nothing, unlike FairyGUI's XML, which holds a parsed element's attributes and
    /// children, so ConstructFromXML gets no data from it.
    /// </summary>
    public class XML
    {
    }

    public static class XMLUtils
    {
        public static string EncodeString(string str)
        {
            return str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }
    }

    // Turns UBB ([b], [color=#f00], [size=20], [url=..], [img]..[/img] ...) into the HTML that text fields take.
    public class UBBParser
    {
        public static UBBParser inst = new UBBParser();

        public string Parse(string text)
        {
            text = Regex.Replace(text, @"\[img\](.*?)\[/img\]", "<img src=\"$1\"/>");
            return Regex.Replace(text, @"(\\?)\[(/?)(\w+)(=([^\]]*))?\]", m =>
            {
                if (m.Groups[1].Length > 0)
                    return m.Value.Substring(1);
                bool end = m.Groups[2].Length > 0;
                string tag = m.Groups[3].Value.ToLower(), attr = m.Groups[5].Value;
                switch (tag)
                {
                    case "b": case "i": case "u": case "sub": case "sup":
                        return "<" + m.Groups[2].Value + tag + ">";
                    case "color": return end ? "</font>" : "<font color=\"" + attr + "\">";
                    case "size": return end ? "</font>" : "<font size=\"" + attr + "\">";
                    case "font": return end ? "</font>" : "<font face=\"" + attr + "\">";
                    case "url": return end ? "</a>" : "<a href=\"" + attr + "\">";
                    case "align": return end ? "</p>" : "<p align=\"" + attr + "\">";
                    default: return m.Value;
                }
            });
        }
    }
}
