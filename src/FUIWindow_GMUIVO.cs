/*
 * Provides a popup command console. Text typed into the input field is submitted once it contains
 * a newline: its first line is added to a history, the text is parsed as a name=number command,
 * and the window closes. While the window is open, a coroutine polls the keyboard: Space focuses
 * the input, and Up/Down cycle through the history. The history and its cursor are static, so they
 * carry over to later instances of the window.
 */
using System.Collections;
using UnityEngine;
using FairyGUI;
using ZhuJieMian;
using System.Collections.Generic;

public class FUIWindow_GMUIVO : FUIWindowBase
{
	protected UI_GMUI _fui;

    /// <summary>
    /// History of submitted first lines, shared by all instances; _index is the cursor used by the
    /// arrow keys.
    /// </summary>
    private static List<string> _laststr = new List<string>();
    private static int _index = 0;

    /// <summary>
    /// Loop condition for the Update coroutine, set in ReStart and cleared in OnClose.
    /// </summary>
    bool _onUpdate;
    public override void InitOnAwake()
    {
        _fui.m_btn_close.onClick.Add(OnClose);
        _fui.m_input.onFocusIn.Add(InPut);
        _fui.m_input.onChanged.Add(InPutChange);
    }

    public override void ReStart()
    {
        _onUpdate = true;
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(Update());
    }

    IEnumerator Update()
    {
        while (_onUpdate)
        {
            // Waits about one frame between keyboard checks.
            yield return new WaitForSeconds(Time.deltaTime);
            if (Input.GetKeyDown(KeyCode.Space))
            {
                _fui.m_input.RequestFocus();
            }
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                _index--;
                // Up wraps from 0 to the last entry. With an empty history the index becomes -1,
                // but nothing is read because of the Count check below.
                if (_index < 0) _index = _laststr.Count - 1;
                if (_laststr.Count > 0)
                {
                    _fui.m_input.inputTextField.text = _laststr[_index];
                }


                _fui.m_input.RequestFocus();
            }

            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                _index++;
                // Down wraps past the last entry back to 0.
                if (_index >= _laststr.Count) _index = 0;
                if (_laststr.Count > 0)
                {
                    _fui.m_input.inputTextField.text = _laststr[_index];
                }
                _fui.m_input.RequestFocus();
            }
        }
    }

    void OnClose()
    {
        _onUpdate = false;

        SingleMonoBase<CoroutineManger>.GetInstance().StopCoroutine(Update());

        FUIPopupManager.Close(this);
    }

    void InPut()
    {
        // Focusing the field clears it, so each entry starts empty.
        _fui.m_input.text = "";
    }

    void InPutChange()
    {
        string str = _fui.m_input.inputTextField.text;

        // A newline in the text acts as the submit key.
        if (str.Contains("\n"))
        {
            CacheString(str);
            AnalysisStr(str);
            OnClose();
        }
    }

    private void AnalysisStr(string str)
    {
        // Example: "gold=500\n" splits into "gold" and "500\n". int.TryParse's default style
        // accepts trailing whitespace, so 500 is parsed, and the piece is then trimmed to "500".
        string[] strs = str.Split('=');
        List<int> argNums = new List<int>();

        // Numbers are collected in order and non-numeric pieces are skipped, so argNums[0] is the
        // first number wherever it appears.
        for (int i = 0; i < strs.Length; i++)
        {
            int result = 0;
            if (int.TryParse(strs[i], out result))
            {
                argNums.Add(result);
            }
            
            // Replaces the piece with its last non-empty line, dropping the newline so the command
            // name compares cleanly.
            if (strs[i].Contains("\n"))
            {
                //去掉多余
                string[] lines = strs[i].Split('\n');
                for (int j = 0; j < lines.Length; j++)
                {
                    if (!lines[j].Contains("\n") && lines[j] != "")
                    {
                        strs[i] = lines[j];
                    }
                }
            }
        }

        // Only the first piece is read as the command, and at least one number is required.
        // "goto=3" posts DEBUG_NEXT_BATTLE with 3. For gold, a positive value adds, a negative one
        // subtracts its absolute value, and zero does nothing.
        if (strs.Length > 0 && argNums.Count > 0)
        {
            if (strs[0] == "goto")
            {
                int level = argNums[0];
                NotificationCenter.DefaultCenter().PostNotification("DEBUG_NEXT_BATTLE", level);
            }
            else if (strs[0] == "gold")
            {
                if(argNums[0] > 0)
                {
                    UserDataManager.AddCurrency(CurrencyType.gold, argNums[0]);
                }
                else if (argNums[0] < 0)
                {
                    UserDataManager.SubCurrency(CurrencyType.gold, -argNums[0]);
                }
            }
            else if(strs[0] == "gun")
            {
                if (argNums[0] > 0)
                {
                    GunInfoPO gunView = PropertyManager.GetValue<GunInfoPO>(argNums[0]);
                    if (gunView != null)
                    {
                        System.Collections.ArrayList arrs = new System.Collections.ArrayList();
                        arrs.Add(gunView.id);
                        // A null callback, unlike the win screen, which passes OnNextLevel.
                        arrs.Add(null);
        
                        FUIPopupManager.Show(FUIWindowId.NewGunUI, arrs);
                    }
                }
            }
        }
    }

    private void CacheString(string str)
    {
        string[] cacheStrs = str.Split('\n');
        // Only the first line is stored. Empty and duplicate entries are ignored, and the cursor
        // moves to the newest entry.
        if (!_laststr.Contains(cacheStrs[0]) && cacheStrs[0] != "")
        {
            _laststr.Add(cacheStrs[0]);
            _index = _laststr.Count - 1;
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_GMUI fui = UI_GMUI.CreateInstance();
        FairyGUI.GRoot.inst.AddChild(fui);

        FUIWindow_GMUIVO win = new FUIWindow_GMUIVO();
        win.SetWindow(fui);

        return win;
    }

    public override void SetWindow(FairyGUI.GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_GMUI)window;
    }
}
