/*
 * Splits text carrying bracket tags into pieces of given character counts, keeping each piece's
 * formatting. Split lays the text out in a temporary FairyGUI field to get the character count of
 * every line, then hands those counts to Parse. Parse walks the text once, recording each visible
 * character with the latest tag name and tag value. It then cuts that record into pieces and,
 * unless raw, wraps each character that has a tag value in its own tag. Parse keeps its progress
 * in instance fields, including on the shared inst.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FairyGUI;
using FairyGUI.Utils;

public class TextSpliter
{
    /// <summary>
    /// _text and _readPos hold the text and scan position of the Parse call in progress, and _text
    /// is cleared when it ends.
    /// </summary>
    private string _text;
    private int _readPos;

    public static TextSpliter inst = new TextSpliter();

    /// <summary>
    /// Tag names Parse recognises; it lowercases each name before looking it up, so entries must be
    /// lowercase.
    /// </summary>
    private HashSet<string> handlers = new HashSet<string>();

    public TextSpliter()
    {
        handlers.Add("url");
        handlers.Add("img");
        handlers.Add("b");
        handlers.Add("i");
        handlers.Add("u");
        handlers.Add("sup");
        handlers.Add("sub");
        handlers.Add("color");
        handlers.Add("font");
        handlers.Add("size");
        handlers.Add("align");
    }

    /// <summary>
    /// 从现有的文本进行无损分割
    /// </summary>
    public List<string> Split(string text, GTextField textField, bool raw = false)
    {
        // Lays the text out in a throwaway TextField with the same format and width, so the line
        // breaks match what the real field would show. The layout needs the encoded text; the
        // split counts the text's own characters, as the lines do.
        string str = XMLUtils.EncodeString(text);

        FairyGUI.TextField s = new FairyGUI.TextField();
        s.textFormat = textField.textFormat;
        s.autoSize = textField.autoSize;
        s.maxWidth = textField.maxWidth;
        s.htmlText = UBBParser.inst.Parse(str);

        // Counts of the laid-out lines, in order; Parse consumes exactly their sum in characters
        // and throws if the text has fewer.
        List<int> lineLengths = new List<int>();
        foreach (var line in s.lines)
        {
            lineLengths.Add(line.charCount);
        }
        s.Dispose();

        return Parse(text, lineLengths, raw);
    }

    /// <summary>
    /// 根据指定的间隔分割带富文本格式的文本
    /// </summary>
    public List<string> Parse(string text, List<int> split, bool raw = false)
    {
        // Parallel lists with one entry per recorded character: the character, the tag name in
        // force and the tag value in force.
        List<string> charList = new List<string>();
        List<string> tagList = new List<string>();
        List<string> subTagList = new List<string>();

        _text = text;
        int pos1 = 0;
        int pos2;
        int pos3;
        string tag = null;
        string attr = null;
        // Stays null until a '[' is found, and that null later selects the plain-text path.
        StringBuilder buffer = null;

        while ((pos2 = _text.IndexOf('[', pos1)) != -1)
        {
            if (buffer == null)
            {
                buffer = new StringBuilder();
            }

            // A backslash before '[' escapes it, so the '[' is kept as literal text and does not
            // open a tag; it and the characters before it are recorded like any others.
            if (pos2 > 0 && (_text[pos2 - 1] == '\\'))
            {
                // The substring stops one short so the backslash is left out: "a\[b" records a, [
                // and then b.
                foreach (char c in _text.Substring(pos1, pos2 - pos1 - 1) + "[")
                {
                    charList.Add(c.ToString());
                    tagList.Add(tag);
                    subTagList.Add(attr);
                }
                buffer.Append(_text, pos1, pos2 - pos1 - 1);
                buffer.Append('[');
                pos1 = pos2 + 1;
            }
            else
            {
                // Text before the bracket takes the tag read last, e.g. in
                // "[color=#f00]ab[/color]cd" a and b get name color and value #f00.
                string s = _text.Substring(pos1, pos2 - pos1);
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    charList.Add(c.ToString());
                    tagList.Add(tag);
                    subTagList.Add(attr);
                }

                buffer.Append(_text, pos1, pos2 - pos1);
                pos1 = pos2;
                pos2 = _text.IndexOf(']', pos1);
                // An unclosed '[' stops the scan; pos1 still points at it, so the rest of the text
                // from that bracket is recorded as plain characters.
                if (pos2 == -1)
                    break;

                // An empty "[]" is copied literally and not treated as a tag; its two characters
                // are recorded.
                if (pos2 == pos1 + 1)
                {
                    foreach (char c in "[]")
                    {
                        charList.Add(c.ToString());
                        tagList.Add(tag);
                        subTagList.Add(attr);
                    }
                    buffer.Append(_text, pos1, 2);
                    pos1 = pos2 + 1;
                }
                else
                {
                    // A closing tag sets the same name as an opening one but, having no '=',
                    // leaves the value null, so text after it comes out unwrapped.
                    if (_text[pos1 + 1] == '/')
                        pos3 = pos1 + 2;
                    else
                        pos3 = pos1 + 1;
                    tag = _text.Substring(pos3, pos2 - pos3);
                    _readPos = pos2 + 1;
                    attr = null;
                    // Only the text after the first '=' becomes the value, e.g. size=20 gives name
                    // size and value 20; the name alone is lowercased.
                    pos3 = tag.IndexOf('=');
                    if (pos3 != -1)
                    {
                        attr = tag.Substring(pos3 + 1);
                        tag = tag.Substring(0, pos3);
                    }
                    tag = tag.ToLower();
                    if (!handlers.Contains(tag))
                        buffer.Append(_text, pos1, pos2 - pos1 + 1);

                    pos1 = _readPos;
                }
            }
        }

        //输出的文本列表
        List<string> textList = new List<string>();
        int index = 0;

        //如果是纯文本，那么直接按照输入项目分割
        if (buffer == null)
        {
            buffer = new StringBuilder();
            // Each count takes the next run of characters straight from the text: "abcdef" with
            // counts 2 and 4 gives "ab" and "cdef".
            foreach (int c in split)
            {
                buffer.Clear();

                for (int i = index; i < index + c; i++)
                {
                    buffer.Append(_text[i]);
                }

                textList.Add(buffer.ToString());

                index += c;
            }
        }
        else
        {
            // Characters after the last tag get an empty name and value, so they come out
            // unwrapped.
            if (pos1 < _text.Length)
            {
                string s = _text.Substring(pos1, _text.Length - pos1);
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    charList.Add(c.ToString());
                    tagList.Add("");
                    subTagList.Add("");
                }

                buffer.Append(_text, pos1, _text.Length - pos1);
            }

            foreach (int c in split)
            {
                buffer.Clear();

                for (int i = index; i < index + c; i++)
                {
                    string strPerChat = charList[i];
                    string pertag = tagList[i];
                    string perSubTag = subTagList[i];
                    // Only characters with a non-empty value are wrapped, one tag pair each, e.g.
                    // a becomes [color=#f00]a[/color]; tags without a value, such as [b], are
                    // dropped from the output.
                    if (raw || string.IsNullOrEmpty(perSubTag))
                        buffer.Append(strPerChat);
                    else
                    {
                        buffer.Append("[");
                        buffer.Append(pertag);
                        buffer.Append("=");
                        buffer.Append(perSubTag);
                        buffer.Append("]");
                        buffer.Append(strPerChat);
                        buffer.Append("[/");
                        buffer.Append(pertag);
                        buffer.Append("]");
                    }
                }
                textList.Add(buffer.ToString());

                index += c;
            }
        }

        _text = null;

        return textList;
    }
}
