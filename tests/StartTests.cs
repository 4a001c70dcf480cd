/*
 * Checks a first start from Splash: the splash at 2.9 s, splash-to-gameplay loading at 3.1 s, then
 * the menu with saved coins and stars and menu music.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void first_start_goes_splash_loading_menu_with_saved_coins_and_stars()
	{
		// Saved before Splash loads, so the menu at 4.1 s must show these values.
		PlayerPrefs.SetInt("Coin", 120);
		PlayerPrefs.SetInt("Star", 4);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
		wait(2.9f);
		Assert.NotNull(GameObject.Find("Splash"));
		wait(0.2f);
		Assert.Equal(Loading_type.splash_to_gamePlay, get<Loading>().loadingType);
		wait(1);
		UI_Manager ui = get<UI_Manager>();
		Assert.True(ui.Menu_panel.activeSelf);
		Assert.Equal("120", ui.coinText[0].text);
		Assert.Equal("4", ui.starText[0].text);
		Assert.Contains("sound: menu_music", printed());
	}
}
