/// <summary>
/// Ids of the UIInterfacePO rows.
/// </summary>
public enum FUIInterfaceId
{
	InterfaceId_Invalid = 0,
	Cover = 1,
	Main = 2,
	MoneyMain = 3,
	Battle = 4,
	BattleWin = 5,
	Armoury = 6,
	Wait = 7,
	WaitControl = 8
}
