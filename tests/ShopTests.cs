/*
 * Builds a shop from bare objects and drives it through rocket browsing, buying and the mission
 * lock. BuildShop assigns every field while the object is inactive, then activates it and steps a
 * frame so startup code sees them. Stored money and mission numbers are set before the calls that
 * read them. Purchases show up in PlayerPrefs and in the log's ad and event lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest
{
	static Text Label(string name)
	{
		return Scenes.Child(name, null).AddComponent<Text>();
	}

	static Shop BuildShop()
	{
		// Created first so the shop can log its purchase event through it, seen as "Event: Buy
		// Item".
		new GameObject("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();
		GameObject obj = Scenes.Inactive("Shop");
		Shop shop = obj.AddComponent<Shop>();
		shop.Rockets = Scenes.Children("Rocket", 5, null, false);
		shop.PriceT = Label("PriceT");
		shop.Money = Label("Money");
		shop.Moneylvl = Label("Moneylvl");
		shop.RocketName = Label("RocketName");
		shop.Purchased = Scenes.Child("Purchased", null);
		shop.price = Scenes.Child("price", null);
		shop.NextButton = Scenes.Child("NextButton", null);
		shop.PreviusButton = Scenes.Child("PreviusButton", null);
		obj.SetActive(true);
		Engine.Frame(0.1f);
		return shop;
	}

	[Fact]
	public void ShopBrowsesAndBuysARocketAndMissionOneLocksRocketFour()
	{
		PlayerPrefs.SetInt("YourMoney", 600);
		Shop shop = BuildShop();
		shop.EnterShop();
		Engine.Frame(0.1f);
		Assert.Equal("East", shop.RocketName.text);
		Assert.True(shop.Rockets[0].activeSelf && shop.Purchased.activeSelf && !shop.price.activeSelf);
		shop.NextRocket();
		Engine.Frame(0.1f);
		Assert.True(shop.Rockets[1].activeSelf && !shop.Rockets[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RocketNumber"));
		Assert.True(shop.price.activeSelf && !shop.Purchased.activeSelf);
		// Rocket 1 costs 500, so the balance goes from 600 to 100 and RocketNumber1 is marked 1.
		// The money label updates only after the next frame.
		shop.Buy();
		Assert.Equal(100, PlayerPrefs.GetInt("YourMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("RocketNumber1"));
		Assert.Equal(new[] { "Ad: buyitem", "Event: Buy Item" }, Printed().Where(l => l.StartsWith("Ad") || l.StartsWith("Event")));
		Engine.Frame(0.1f);
		Assert.Equal("100", shop.Money.text);
		Assert.True(shop.Purchased.activeSelf);

		// Mission 1 forces rocket 4: only it is shown, it is stored as the current rocket, and
		// both arrows are hidden.
		PlayerPrefs.SetInt("NumMission", 1);
		shop.EnterShop();
		Engine.Frame(0.1f);
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 5).Where(i => shop.Rockets[i].activeSelf));
		Assert.Equal(4, PlayerPrefs.GetInt("RocketNumber"));
		Assert.False(shop.NextButton.activeSelf || shop.PreviusButton.activeSelf);
	}

	[Fact]
	public void EachRocketHasItsNameAndPriceAndTheArrowsStopAtTheEnds()
	{
		Shop shop = BuildShop();
		shop.EnterShop();
		Engine.Frame(0.1f);
		Assert.False(shop.PreviusButton.activeSelf);
		string[] seen = Enumerable.Range(1, 4).Select(i =>
		{
			shop.NextRocket();
			Engine.Frame(0.1f);
			return shop.RocketName.text + " " + shop.PriceT.text;
		}).ToArray();
		Assert.Equal(new[] { "Satellite 500", "Proton 2000", "Union 6000", "Energy 20000" }, seen);
		Assert.True(shop.PreviusButton.activeSelf && !shop.NextButton.activeSelf);
		// At the last rocket Next is hidden, and calling NextRocket anyway keeps the index at 4.
		shop.NextRocket();
		Assert.Equal(4, shop.RocketNumber);

		PlayerPrefs.SetInt("YourMoney", 19999);
		// 19999 is one short of the 20000 price, so nothing is bought, no key is written and no ad
		// line is logged.
		shop.Buy();
		Assert.Equal(19999, PlayerPrefs.GetInt("YourMoney"));
		Assert.False(PlayerPrefs.HasKey("RocketNumber4"));
		Assert.DoesNotContain("Ad: buyitem", Printed());
	}
}
