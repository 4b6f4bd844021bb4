using UnityEngine;

/// <summary>The three scenes, built in code from the game's real components.</summary>
public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("Intro", Intro);
		EngineHost.RegisterScene("MainMenu", MainMenu);
		EngineHost.RegisterScene("GamePlay", GamePlay);
	}

	/// <summary>The logo movie, a title that fades in and the tap prompt that loads the main menu.</summary>
	static void Intro()
	{
		Kit.NewScene();
		GameObject root = Kit.Obj("Intro");
		GameObject loadingTxt = Kit.Text("loadingTxt", root.transform, 0, -3, "Loading...", false).gameObject;
		GameObject loadingSpin = Kit.Obj("loadingSpin", root.transform, 0, -4, 0, false);
		loadingSpin.Image("loadingSpin");
		GameObject tapText = Kit.Text("tapText", root.transform, 0, -2, "Tap to continue", false).gameObject;
		root.Add<playMovie>(p => { p.loadingTxt = loadingTxt; p.loadingSpin = loadingSpin; p.tapText = tapText; });
		Kit.Text("titleText", root.transform, 0, 2, "title").gameObject.Add<textAnimate>();
	}
}
