/// <summary>
/// Ids of the popups' UIWindowPO rows; the interfaces' windows have rows 1..9 and no member here.
/// </summary>
public enum FUIWindowId
{
	WindowId_Invaild = 0,
	AchievementUI = 101,
	ActivityInfoUI = 102,
	AutoCloseTipUI = 103,
	GMUI = 104,
	NewGunUI = 105,
	OfflineUI = 106,
	RedPacketDetailsUI = 107,
	RedPacketUI = 108,
	SignInUI = 109,
	TutorialUI = 110
}
