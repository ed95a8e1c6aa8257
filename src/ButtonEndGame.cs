/// <summary>
/// Bundles end-game and menu button names as public instance fields with default strings, so each
/// instance carries its own editable set, unlike PauseType's static fields.
/// </summary>
public class ButtonEndGame {

	public string nextMap = "Next Map";
	public string back = "Back To Map";
	public string faceBook = "FaceBook";
	public string shareFace = "ShareFace";
	public string inviteFace = "InviteFace";
	public string restartMission = "Restart Mission";
	public string rate = "Rate Game";
	public string ButtonShop = "Button_Shop";
	public string getMoney = "Button_GetMoney";
	public string moreGame = "More_Game";
	public string soundNormal = "Button_SoundNormal";
	public string soundtrack = "Button_Soundtrack";
	public string showInfor = "Button_ShowInfor";
	public string leaderBoard = "ButtonLeaderBoard";
}
