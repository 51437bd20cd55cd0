/*
 * Each test builds a fresh garage through the example's Garage.Build, runs one frame, then calls
 * Upgrade's click methods directly and checks the shown texts, buttons and pages through Upgrade's
 * public fields. Saved unlocks are read back through PlayerPrefsX, and timed effects are driven
 * with Time.Advance. Prefs, GameManager and the stub's clock and component list are static and
 * shared, so the tests run one at a time and the constructor resets what a test relies on.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the garage that the example builds. PlayerPrefs, GameManager and Upgrade's vehicle index
/// are static, so each test starts from cleared prefs and vehicle 1.
/// </summary>
public class UpgradeTests
{
	readonly Garage garage;
	readonly Upgrade upgrade;

	public UpgradeTests()
	{
		PlayerPrefs.DeleteAll();
		GameManager.selectedvehicle = 1;
		Application.loadedLevelName = "";
		garage = Garage.Build();
		upgrade = garage.upgrade;
		// One frame lets each component's Start run once, since the stub's Advance calls Start on
		// a component's first frame and Build has already turned the screen on.
		Time.Advance(1f / 60);
	}

	static int[] Stored()
	{
		// One flag per vehicle, 1 meaning unlocked; with nothing saved it gives totalVehicles
		// zeros.
		return PlayerPrefsX.GetIntArray("HILLDRIVEVEHUPG", 0, Upgrade.totalVehicles);
	}

	/// <summary>
	/// Vehicle 1 costs 0 in Build, so it opens as AVAILABLE with continue shown and prev disabled
	/// at the first vehicle.
	/// </summary>
	[Fact]
	public void OpeningShowsTheChosenVehicleAndAnimatesThePartsIn()
	{
		Assert.Equal("AVAILABLE", upgrade.unlockstatus.text);
		Assert.True(upgrade.continueBtn.activeSelf);
		Assert.False(upgrade.prevbtn.enabled);
		upgrade.OnNextClick();
		upgrade.OnNextClick();
		garage.screen.SetActive(false);
		Assert.False(upgrade.Set3D.activeSelf);

		// Reopening must rebuild the display from GameManager: vehicle 2 costs 100 under Build's
		// i*100 rule and 70 coins are too few, so buy shows instead of continue.
		GameManager.selectedvehicle = 2;
		GameManager.Coins = 70;
		garage.screen.SetActive(true);
		Assert.Equal(new[] { false, true, false, false, false, false, false, false, false, false }, Array.ConvertAll(upgrade.vehicles, vehicle => vehicle.activeSelf));
		Assert.Equal("The Barbarian", upgrade.vehicleName.text);
		Assert.True(upgrade.prevbtn.enabled && upgrade.nextbtn.enabled);
		Assert.Equal("70", upgrade.totalcoins.text);
		Assert.Equal("UNLOCK 100", upgrade.unlockstatus.text + " " + upgrade.dispvehiclecost.text);
		Assert.False(upgrade.continueBtn.activeSelf);
		Assert.True(upgrade.buyBtn.activeSelf && !upgrade.ShareBtn.activeSelf);
		Assert.True(upgrade.Set3D.activeSelf);
		Assert.True(garage.music.isPlaying && garage.music.loop);
		Assert.Equal(SoundManager.obj.PlayMusicLoop, garage.music.clip);
		// Right after opening, mg sits at y 1300 and moves back to the origin over the following
		// seconds; four seconds is enough for it and rightstrip to arrive.
		Assert.Equal(new Vector3(0, 1300, 0), upgrade.mg.transform.localPosition);

		Time.Advance(4);
		Assert.Equal(new Vector3(0, 0, 0), upgrade.mg.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), upgrade.rightstrip.transform.localPosition);
		// The video coin icon is still scaled above 1 after four seconds, so its scale tween does
		// not settle at rest.
		Assert.InRange(upgrade.watchvidcons.transform.localScale.x, 1.001f, 1.1f);
	}

	[Fact]
	public void BrowsingMovesOneVehicleAndStopsAtBothEnds()
	{
		// Prev at the first vehicle leaves vehicle 1 shown.
		upgrade.OnPrevClick();
		Assert.Equal("The Annihilator", upgrade.vehicleName.text);
		Assert.False(upgrade.prevbtn.enabled);

		// Two next clicks reach vehicle 3, which costs 200 and offers share instead of buy.
		upgrade.OnNextClick();
		upgrade.OnNextClick();
		Assert.Equal("Jolly Green Giant", upgrade.vehicleName.text);
		Assert.Equal("UNLOCK 200", upgrade.unlockstatus.text + " " + upgrade.dispvehiclecost.text);
		Assert.True(upgrade.ShareBtn.activeSelf);
		Assert.False(upgrade.buyBtn.activeSelf);

		// Ten clicks from vehicle 3 stop at vehicle 10, index 9, with next disabled.
		for (int i = 0; i < Upgrade.totalVehicles; i++)
		{
			upgrade.OnNextClick();
		}
		Assert.True(upgrade.vehicles[9].activeSelf);
		Assert.Equal("Wicked Wrecker", upgrade.vehicleName.text);
		Assert.False(upgrade.nextbtn.enabled);
		Assert.True(upgrade.buyBtn.activeSelf);
		Assert.False(upgrade.ShareBtn.activeSelf);
	}

	[Fact]
	public void BuyingTakesTheCostOrOpensTheShop()
	{
		upgrade.OnNextClick();
		GameManager.Coins = 60;
		// 60 coins are short of 100, so the shop opens, remembers the garage as the page to return
		// to, and nothing is spent or saved.
		upgrade.UnlockVehicleClick();
		Assert.True(garage.ui.shopPage.activeSelf);
		Assert.Same(garage.screen, garage.ui.prevPage);
		Assert.Equal(60, GameManager.Coins);
		Assert.Equal(0, Stored()[1]);

		// 150 - 100 leaves 50; the saved flags show vehicle 1 as unlocked too.
		GameManager.Coins = 150;
		upgrade.UnlockVehicleClick();
		Assert.Equal(50, GameManager.Coins);
		Assert.Equal("50", upgrade.totalcoins.text);
		Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0, 0, 0, 0 }, Stored());
		Assert.Equal("AVAILABLE", upgrade.unlockstatus.text);
		Assert.True(upgrade.continueBtn.activeSelf);
	}

	[Fact]
	public void SharingUnlocksTheShareVehicleAfterTwoSeconds()
	{
		upgrade.OnNextClick();
		upgrade.OnNextClick();
		// The unlock lands about two seconds after the share: 1.9 s is too early, 2.1 s in total
		// is past it, even though the view has moved on to vehicle 4 (cost 300) by then.
		upgrade.ShareToUnlockVehicle();
		Time.Advance(1.9f);
		Assert.Equal(0, Stored()[2]);
		Assert.True(upgrade.ShareBtn.activeSelf);

		upgrade.OnNextClick();
		Time.Advance(0.2f);
		Assert.Equal(new[] { 1, 0, 1, 0 }, Stored()[..4]);
		Assert.Equal("UNLOCK 300", upgrade.unlockstatus.text + " " + upgrade.dispvehiclecost.text);
		// Back on vehicle 3, now unlocked, buy shows and share is hidden.
		upgrade.OnPrevClick();
		Assert.True(upgrade.buyBtn.activeSelf);
		Assert.False(upgrade.ShareBtn.activeSelf);
	}

	[Fact]
	public void WatchingAVideoAddsFiftyCoins()
	{
		GameManager.Coins = 10;
		// The ad stub reports the video watched at once, so 10 + 50 = 60 right after the click.
		upgrade.WatchVideo_50Click();
		Assert.Equal(60, GameManager.Coins);
		Assert.Equal("60", upgrade.totalcoins.text);
	}

	[Fact]
	public void UnlockAllIsUnpaidUntilAPurchaseCompletes()
	{
		upgrade.OnNextClick();
		upgrade.OnNextClick();
		// The billing stub never pays, so UnlockAll changes nothing; UnlockAllVehicles is the path
		// a finished purchase takes and sets all ten flags.
		upgrade.UnlockAll();
		Assert.False(Upgrade.isUnlockAllVehicles());

		upgrade.UnlockAllVehicles();
		Assert.True(Upgrade.isUnlockAllVehicles());
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, Stored());
		Assert.True(upgrade.continueBtn.activeSelf);
		Assert.True(upgrade.buyBtn.activeSelf);
		Assert.False(upgrade.ShareBtn.activeSelf);
	}

	[Fact]
	public void ChoosingAnAvailableVehicleLoadsTheLevel()
	{
		upgrade.OnNextClick();
		// A locked vehicle is not chosen and no level loads; after spending exactly 100 it is
		// chosen and LEVEL plus selectedlevel loads.
		upgrade.OnVehicleSelection();
		Assert.Equal(1, GameManager.selectedvehicle);
		Assert.False(garage.ui.loadingPage.activeSelf);
		Assert.Equal("", Application.loadedLevelName);

		GameManager.Coins = 100;
		upgrade.UnlockVehicleClick();
		upgrade.OnVehicleSelection();
		Assert.Equal(2, GameManager.selectedvehicle);
		Assert.True(garage.ui.loadingPage.activeSelf);
		Assert.Equal("LEVEL" + GameManager.selectedlevel, Application.loadedLevelName);
	}

	[Fact]
	public void LeavingOpensTheOtherPages()
	{
		upgrade.CoinsClick();
		Assert.False(garage.screen.activeSelf);
		Assert.True(garage.ui.shopPage.activeSelf);
		Assert.Same(garage.screen, garage.ui.prevPage);

		// prevPage is cleared so the second click is seen to set it again.
		garage.ui.prevPage = null;
		garage.ui.shopPage.SetActive(false);
		garage.screen.SetActive(true);
		upgrade.OnCoinsClick();
		Assert.False(garage.screen.activeSelf);
		Assert.True(garage.ui.shopPage.activeSelf);
		Assert.Same(garage.screen, garage.ui.prevPage);

		garage.screen.SetActive(true);
		upgrade.OnSettingClick();
		Assert.True(garage.ui.settingsPage.activeSelf);
		Assert.False(garage.screen.activeSelf);

		garage.screen.SetActive(true);
		upgrade.OnBackClick();
		Assert.False(garage.screen.activeSelf);
		Assert.False(upgrade.Set3D.activeSelf);
		Assert.True(garage.ui.levelSelectionPage.activeSelf);

		// SetCoinsText reads GameManager.Coins: 0 + 30 shows 30.
		GameManager.AddCoins(30);
		upgrade.SetCoinsText();
		Assert.Equal("30", upgrade.totalcoins.text);
	}

	[Fact]
	public void AFreeLockedVehicleIsBoughtForNothingAndAnAvailableOneIsNotBoughtAgain()
	{
		// A cost of 0 reads FREE and unlocks with 0 coins; after raising the cost back to 100, a
		// second unlock of the now available vehicle spends nothing and opens no shop.
		upgrade.vehicleCost[1] = 0;
		upgrade.OnNextClick();
		Assert.Equal("UNLOCK FREE", upgrade.unlockstatus.text + " " + upgrade.dispvehiclecost.text);
		upgrade.UnlockVehicleClick();
		Assert.Equal(1, Stored()[1]);

		upgrade.vehicleCost[1] = 100;
		upgrade.UnlockVehicleClick();
		Assert.Equal(0, GameManager.Coins);
		Assert.False(garage.ui.shopPage.activeSelf);
	}

	[Fact]
	public void ReopeningMidAnimationReturnsThePartsToRest()
	{
		// MoveFrom and ScaleFrom in the stub take the current value as the resting one, so closing
		// and reopening after 0.8 s, mid-flight, must still end at the origin and unit scale.
		Time.Advance(0.8f);
		garage.screen.SetActive(false);
		garage.screen.SetActive(true);
		Time.Advance(4);
		Assert.Equal(new Vector3(0, 0, 0), upgrade.mg.transform.localPosition);
		Assert.Equal(Vector3.one, upgrade.continueBtn.transform.localScale);
	}
}
