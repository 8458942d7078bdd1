using UnityEngine;

/// <summary>
/// Static settings and game state shared by every scene. music and IsMusick start on; the rest
/// start at the values MultiRes resets them to in the menu.
/// </summary>
public class CCAppController {

	public static bool music = true;
	public static bool IsMusick = true;
	public static bool volume;
	public static bool backScreen;
	public static bool chartBoostShow;
	public static bool chartBoostMainMenu;

	public static bool gameOver;
	public static int Bscore, Cscore, Fscore, Escore, Dscore;
	public static float Bend = -6f;
	public static bool Btilting = true;
	public static bool Bletstart, Bchalbhai;
	public static bool Ctimeover, Cbombing;
	public static int Dmissed;
	public static bool Dgameover;
	public static bool Dfruitdestroy = true;
	public static int Ejellylength;
	public static bool Etimeover;
	public static int FnoOfGames;
	public static bool Ftimeover;
	public static int scene = 3;
	public static int animAt;
}
