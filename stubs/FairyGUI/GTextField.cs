// Stands in for FairyGUI's GTextField, GTextInput and the TextField/InputTextField display objects.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FairyGUI
{
    public enum AutoSizeType
    {
    }

    public class TextFormat
    {
    }

    public class GTextField : GObject
    {
        public TextFormat textFormat;
        public AutoSizeType autoSize;
        public int maxWidth;
        string _text = "";
        Dictionary<string, string> _vars;

        // {name=default} in the text shows the value given with SetVar, else the default.
        public virtual string text
        {
            get
            {
                return _vars == null ? _text : Regex.Replace(_text, @"\{(\w+)(=([^}]*))?\}", m =>
                {
                    string v;
                    return _vars.TryGetValue(m.Groups[1].Value, out v) ? v : m.Groups[3].Value;
                });
            }
            set { _text = value ?? ""; }
        }

        public GTextField SetVar(string name, string value)
        {
            if (_vars == null)
                _vars = new Dictionary<string, string>();
            _vars[name] = value;
            return this;
        }
    }

    public class GTextInput : GTextField
    {
        public readonly InputTextField inputTextField;
        public readonly EventListener onChanged = new EventListener();
        public readonly EventListener onFocusIn = new EventListener();

        public GTextInput()
        {
            inputTextField = new InputTextField(this);
        }

        public override string text
        {
            get { return inputTextField.text; }
            set { inputTextField.text = value ?? ""; }
        }

        public void RequestFocus()
        {
            SetFocus(this);
        }

        internal static void SetFocus(GTextInput input)
        {
            if (Stage.focus == input)
                return;
            Stage.focus = input;
            if (input != null)
                input.onFocusIn.Call();
        }
    }

    public class LineInfo
    {
        public int charCount;
    }

    public class TextField
    {
        public string text = "";
        public TextFormat textFormat;
        public AutoSizeType autoSize;
        public int maxWidth;
        public readonly List<LineInfo> lines = new List<LineInfo>();

        // Holds no engine object here, so there is nothing to release.
        public void Dispose()
        {
        }

        // Lays the text out: every text field sizes itself to its text (nothing sets autoSize), so
        // a line ends only at a new line.
        public string htmlText
        {
            set
            {
                text = System.Net.WebUtility.HtmlDecode(Regex.Replace(value, "<[^>]*>", ""));
                lines.Clear();
                LineInfo line = new LineInfo();
                foreach (char c in text)
                {
                    line.charCount++;
                    if (c == '\n')
                    {
                        lines.Add(line);
                        line = new LineInfo();
                    }
                }
                lines.Add(line);
            }
        }
    }

    public class InputTextField : TextField
    {
        readonly GTextInput _owner;

        internal InputTextField(GTextInput owner)
        {
            _owner = owner;
        }

        // Types text at the end, as the keyboard would ("\n" for Enter), and tells the input.
        public void ReplaceSelection(string value)
        {
            text += value;
            _owner.onChanged.Call();
        }
    }
}
