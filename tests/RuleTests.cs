// The rules that the jobs rest on, where a fault would hide.
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void OvenEndsTheGameWhenTheBakeRunsPastSevenSecondsOrReachesTen()
	{
		StartBaking();
		Do("wait 7.5", "tap Fire");
		Assert.True(Shown("GameOver"));
		StartBaking();
		Do("wait 9.8");
		Assert.False(Shown("GameOver"));
		Do("wait 0.3");
		Assert.True(Shown("GameOver"));
	}

	[Fact]
	public void OvenKeepsTheTrayUntilHotHoldsTheDoorAndStopsHeatingAtTen()
	{
		StartAt(4);
		Do("press Tray", "drag Oven 0.3", "release");
		Assert.True(Shown("Tray"));
		Assert.False(Shown("OvenTray"));
		Do("tap Door", "tap Fire", "tap Door");
		Assert.True(Shown("DoorClosed"));
		Do("wait 9.7");
		Assert.Equal("FireOn", Image("Fire").sprite.name);
		Do("wait 0.3");
		Assert.Equal("FireOff", Image("Fire").sprite.name);
		Assert.True(Shown("DoorOpen"));
		Assert.False(Shown("GameOver"));
	}

	[Fact]
	public void MissedDropsGoBack()
	{
		StartAt(0);
		Do("press Slot2", "drag 2 4.5 0.3");
		Assert.False(Shown("Slot2"));
		Do("release");
		Assert.True(Shown("Slot2"));

		StartAt(1);
		Do("press Milk", "drag 2 3 0.3", "release");
		Assert.True(Shown("Milk") && Shown("MilkShadow"));
		Assert.False(Shown("Stage2Drag") || Shown("BowlMilk"));

		StartAt(3);
		Do("press Mold4", "drag 0 3 0.3");
		Assert.Equal(0.5f, Image("Mold4").color.a);
		Do("release");
		Assert.Equal(White, Image("Mold4").color.ToString());
		Assert.False(Shown("Stage4Drag") || Shown("Spot0"));

		StartAt(4);
		Do(Heat);
		Do("press Tray", "drag 2 -4 0.3", "release");
		Assert.True(Shown("Tray"));
		Assert.False(Shown("OvenTray"));
	}

	[Fact]
	public void CarouselWrapsBothWaysAndMovesOnlyTheShownRow()
	{
		StartAt(5);
		Do("tap Left", "wait 1");
		Assert.Equal(-1.5, X("CreamRow"), 0.05);
		Do("tap Right", "wait 1");
		Assert.Equal(1.53, X("CreamRow"), 0.05);
		Creams();
		Do("tap Left", "wait 1");
		Assert.Equal(-1.2, X("CandyRow"), 0.05);
		Do("tap Right", "wait 1");
		Assert.Equal(1.2, X("CandyRow"), 0.05);
	}

	[Fact]
	public void RetryStillOfflineShowsTheMessageAndButtonAgain()
	{
		Start();
		Do("network off", "wait 5.1", "tap Reconnect");
		Text message = Find("MessageText").GetComponent<Text>();
		Assert.False(Shown("Reconnect"));
		Assert.Equal("Connecting...", message.text);
		Do("wait 5.1");
		Assert.True(Shown("Reconnect"));
		Assert.StartsWith("No connection!", message.text);
	}

	static float X(string name)
	{
		return Find(name).transform.position.x;
	}
}
