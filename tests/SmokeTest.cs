using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmokeTest : GameTest
{
	[Fact]
	public void GarageWraps()
	{
		GarageCars g = null;
		Host.Build(() =>
		{
			g = Add<GarageCars>("cars");
			for (int i = 0; i < 3; i++) Obj("car" + i, g.gameObject);
			g.blocks = new[] { Add<Image>("b0"), Add<Image>("b1"), Add<Image>("b2") };
			g.stats1 = g.stats2 = g.stats3 = new float[] { 10, 20, 30 };
			g.AccelerationBar = Add<RectTransform>("a"); g.SpeedBar = Add<RectTransform>("s"); g.HandlingBar = Add<RectTransform>("h");
			g.sfx = Sfx();
		});
		g.PreviosCamer();
		Host.Frame();
		Assert.Equal(2, g.car);
		Assert.True(g.transform.GetChild(2).gameObject.activeSelf);
		Assert.False(g.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ResetClearsStatics()
	{
		GameManager.PlayerCar = 3;
		PlayerPrefs.SetInt("x", 1);
		Host.Reset();
		Assert.Equal(0, GameManager.PlayerCar);
		Assert.False(PlayerPrefs.HasKey("x"));
		Assert.Equal(6, GlobalSettings.arrayPressets.GetLength(0));
	}
}
