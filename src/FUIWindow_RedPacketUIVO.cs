using System.Collections;
using HongBao;

/// <summary>
/// Red-packet popup; param is [RedPacketType]. Opening asks the service through RedPackManager,
/// which then shows the amount; a level packet goes on to the win screen when it closes.
/// </summary>
public class FUIWindow_RedPacketUIVO : FUIWindowBase
{
	protected UI_RedPacketUI _fui;

	private TeldanexRedPacketManager.RedPacketType _type;

	public override void InitOnAwake()
	{
		_fui.m_com.m_btn_open.onClick.Add(OnOpen);
		_fui.m_com.m_btn_close.onClick.Add(OnClose);
	}

	public override void ReStart()
	{
		_type = (TeldanexRedPacketManager.RedPacketType)((ArrayList)param)[0];
		if (_type == TeldanexRedPacketManager.RedPacketType.newPeople)
		{
			// Offered once a run, whether or not it is opened.
			RedPackManager.isNewPeopleWindowProcess = true;
			_fui.m_com.m_title.text = "新人红包";
		}
		else
		{
			_fui.m_com.m_title.text = "通关第" + UserDataManager.User.level + "关红包";
		}
		Statistics.PopupRedPacket(_type);
	}

	/// <summary>
	/// A level packet on a video level (RedPackManager.IsForeLevelRedPacketVideo) opens after a
	/// watched video.
	/// </summary>
	private void OnOpen()
	{
		Statistics.ClickOpenRedPacket(_type);
		if (_type == TeldanexRedPacketManager.RedPacketType.level && RedPackManager.IsForeLevelRedPacketVideo())
		{
			ADDataManager.ShowRewardVideo(delegate(int result, string desc)
			{
				if (result == 1)
				{
					Open();
				}
			});
			return;
		}
		Open();
	}

	private void Open()
	{
		SingleBase<RedPackManager>.Instance().OpenRedPacket(_type, delegate
		{
			Statistics.OpenRedPacketSucceed(_type);
			OnClose();
		});
	}

	private void OnClose()
	{
		FUIPopupManager.Close(this);
		if (_type == TeldanexRedPacketManager.RedPacketType.level)
		{
			FUIManager.ShowIF(FUIInterfaceId.BattleWin);
		}
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/HongBao");
		var form = UI_RedPacketUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_RedPacketUIVO windowVO = new FUIWindow_RedPacketUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_RedPacketUI)window;
	}
}
