using UnityEngine;
using Xunit;

public class HomeTests : GameTest {
	[Fact]
	public void StartLoadsProgressShowsVersionAndClearsTheFade () {
		PlayerPrefs.SetInt("dots", 40);
		Host.Reset();
		StartAt("Home");
		Run("frames 120");
		Assert.Equal(40, Get<Singleton>("Manager").Dots);
		Assert.Equal("v 1.0", Text("Version"));
		Assert.Equal(0f, Get<UIPanel>("FadePanel").alpha);
		Assert.Contains("[ads] initialised", Printed);
		Assert.Contains("Connected!", Printed);
	}
}
