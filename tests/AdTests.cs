using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

/// <summary>Jobs 20-21: the cross-market game and the ad manager, with the ad service stand-in in-process.</summary>
public class AdTests : GameTest
{
	HttpListener service;

	static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	/// <summary>A new start whose ad manager posts to a stand-in on a free port, running unless active is null.</summary>
	void StartWithAdService(bool? active, params string[] prefs)
	{
		int port = FreePort();
		if (active is bool closable)
			service = AdService.Start(port, closable);
		Environment.SetEnvironmentVariable("ADS_URL", "http://127.0.0.1:" + port + "/ads/ads.php");
		Restart(prefs);
	}

	/// <summary>Whether a draw of that name showed in any frame of the next seconds.</summary>
	bool Seen(string name, double seconds)
	{
		bool seen = false;
		// Each loop waits 0.04 s, so 2.2 s gives 66 waits. The last pass is checked after every
		// wait, so a draw that shows only briefly still counts.
		for (int i = 0; i < seconds * 30; i++)
		{
			Run("wait 0.04");
			seen |= Drawn(name) != null;
		}
		return seen;
	}

	public override void Dispose()
	{
		Environment.SetEnvironmentVariable("ADS_URL", null);
		service?.Stop();
		base.Dispose();
	}

	[Fact]
	public void CrossMarketShowsTheNextGameAndAClickOpensIt()
	{
		Assert.Null(Drawn("promotedGame1"));
		Run("wait 1.1");
		Assert.NotNull(Drawn("promotedGame1"));
		Assert.Contains("OpenURL https://games.example/1", Run("click promotedGame1", "wait 0.04"));
		Assert.NotNull(Drawn("promotedGame2"));
		Run("click promotedGame2", "wait 0.04", "click promotedGame3", "wait 0.04");
		Assert.NotNull(Drawn("promotedGame1"));
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("crossmarketNum"));
	}

	[Fact]
	public void CrossMarketGoesOnFromTheSavedIndex()
	{
		Restart("crossmarketNum:int=5");
		Run("wait 1.1");
		Assert.NotNull(Drawn("promotedGame3"));
	}

	[Fact]
	public void AdManagerShowsTheFetchedAdThatClosesAndOpensItsLink()
	{
		StartWithAdService(true);
		Run("wait 1.9");
		Assert.Null(Drawn("texture 320x480"));
		Run("wait 0.3");
		Assert.Equal(new UnityEngine.Rect(60, -450, 1080, 1620), Drawn("texture 320x480").rect);
		Assert.NotNull(Drawn("closeButton"));
		Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("adclosable"));
		Assert.Contains("OpenURL https://games.example/com.example.sniper", Run("click transparentButton", "wait 0.04"));
		Assert.Null(Drawn("texture 320x480"));
	}

	[Fact]
	public void CloseButtonHidesTheAd()
	{
		StartWithAdService(true);
		Run("wait 2.2", "click closeButton", "wait 0.04");
		Assert.Null(Drawn("texture 320x480"));
	}

	[Fact]
	public void AdThatCannotBeClosedMakesTheNextStartWait()
	{
		StartWithAdService(false);
		Run("wait 2.2");
		Assert.Null(Drawn("closeButton"));
		Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("adclosable"));
		Run("click transparentButton", "wait 0.04");
		Assert.NotNull(Drawn("texture 320x480"));
		service.Stop();
		// The first service is stopped before a new one starts on another port. The start with
		// adclosable saved as 0 must show loading1 but never transBack.
		StartWithAdService(false, "adclosable:int=0");
		Assert.True(Seen("loading1", 2.2));
		Assert.Null(Drawn("transBack"));
		Assert.NotNull(Drawn("texture 320x480"));
	}

	[Fact]
	public void FailedFetchHidesTheWaitingOverlay()
	{
		// With no service the fetch fails, so transBack must show in some frame and be gone by the
		// end.
		StartWithAdService(null, "adclosable:int=0");
		Assert.True(Seen("transBack", 2.2));
		Assert.Null(Drawn("transBack"));
		Assert.Null(Drawn("texture 320x480"));
		Assert.Null(Drawn("adImage"));
	}
}
