/// <summary>
/// splash_to_gamePlay is the first load of the Game_Play scene, from the Ads_Initialization scene.
/// </summary>
public enum Loading_type
{
	menu_to_gamePlay,
	gamePlay_to_menu,
	splash_to_gamePlay
}
