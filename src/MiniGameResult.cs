/// <summary>
/// Outcome of one slot machine spin, as SlotControl.SetWin draws it.
/// </summary>
public enum MiniGameResult
{
	Lose, FireFly300, FireFly500, FireFly800, Won1Heart, Won2Heart, Won3Heart, WonRevive, Won1Ticket, Won2Ticket, Won3Ticket
}
