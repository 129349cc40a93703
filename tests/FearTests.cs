/*
 * Checks the fear meter on SafeRoom in the Game scene. It covers the count of one per second, the
 * single stage picture shown for each range, and the death scene picked by the banked score once
 * the count passes 25. It also covers how the coin, the safe room and the relief trigger change
 * the count and the coin display.
 */
using UnityEngine;
using Xunit;

public class FearTests : Scene
{
    /// <summary>Loads the game and plays to the fear meter's first tick; each further "wait 1" is one tick.</summary>
    static Fobia Begin()
    {
        Load("Game");
        Play("wait 1.01");
        return Get<Fobia>("SafeRoom");
    }

    [Fact]
    public void CounterRisesEachSecondAndPast25LoadsADeathScene()
    {
        var fobia = Begin();
        Assert.Equal(1, fobia.elapsedSeconds);
        Play("wait 1");
        Assert.Equal(2, fobia.elapsedSeconds);
        // The tick from 24 to 25 still keeps the Game scene; only the tick to 26 loads Menu_Death.
        fobia.elapsedSeconds = 24;
        Play("wait 1");
        Assert.Equal("Game", Scenes.level);
        Play("wait 1");
        Assert.Equal("Menu_Death", Scenes.level);
    }

    [Theory]
    [InlineData(5, 1)]
    [InlineData(6, 2)]
    [InlineData(11, 3)]
    [InlineData(16, 4)]
    [InlineData(21, 5)]
    public void OneStageShowsByThreshold(int counter, int stage)
    {
        var fobia = Begin();
        // The counter is set one below so that the tick lands on it; counts 5, 6, 11, 16 and 21
        // map to stages 1 to 5, and only that stage's picture is shown.
        fobia.elapsedSeconds = counter - 1;
        Play("wait 1");
        for (int i = 1; i <= 5; i++) Assert.Equal(i == stage, Shown("Fobia_" + i));
    }

    /// <summary>
    /// Each pair of rows sits on either side of a score boundary (100, 251, 1000 and 3000), and the
    /// count of 25 ticks to 26 so that a death scene loads.
    /// </summary>
    [Theory]
    [InlineData(99, "Menu_Death")]
    [InlineData(100, "Menu_Death_2")]
    [InlineData(250, "Menu_Death_2")]
    [InlineData(251, "Menu_Death_3")]
    [InlineData(999, "Menu_Death_3")]
    [InlineData(1000, "Menu_Death_4")]
    [InlineData(2999, "Menu_Death_4")]
    [InlineData(3000, "Menu_Death_5")]
    public void DeathSceneFollowsTheBankedScore(int score, string level)
    {
        var fobia = Begin();
        Get<CCoin>("SafeRoom").aux = score;
        fobia.elapsedSeconds = 25;
        Play("wait 1");
        Assert.Equal(level, Scenes.level);
    }

    [Fact]
    public void SafeRoomResetsTheCounterAndBanksTheCoinOnceThenClearsIt()
    {
        var fobia = Begin();
        var coins = Get<CCoin>("SafeRoom");
        Play("enter Player Coin", "enter Player SafeRoom");
        // Entering the safe room sets the count to -1 so the next tick reads 0, shows Fobia_blue,
        // hides Stop and banks the carried 150 into aux.
        Assert.Equal(-1, fobia.elapsedSeconds);
        Assert.True(Shown("Fobia_blue"));
        Assert.False(Shown("Fobia_1"));
        Assert.False(Shown("Stop"));
        Assert.Equal(150, coins.aux);
        Play("wait 1");
        // The carried coin is cleared a tick later; Fobia_blue stays through two ticks and is gone
        // at the third.
        Assert.Equal(0, coins.NumMoneda);
        Play("wait 1");
        Assert.True(Shown("Fobia_blue"));
        Play("wait 1");
        Assert.False(Shown("Fobia_blue"));
        Play("exit Player SafeRoom", "enter Player SafeRoom");
        // Re-entering with no coin carried leaves aux at 150, so the coin is banked only once.
        Assert.Equal(150, coins.aux);
    }

    [Fact]
    public void CoinIsTakenOnlyWhileNoneIsCarried()
    {
        Load("Game");
        var coins = Get<CCoin>("SafeRoom");
        Play("enter Player Coin", "wait 0.1");
        Assert.Equal(150, coins.NumMoneda);
        Assert.False(Shown("Coin_full"));
        Assert.True(Shown("Coin_empty"));
        Assert.True(Shown("Stop"));
        Assert.Equal("150", Get<GUIText>("Coin_text").text);
        Get<GetObject>("Coin").NumMoneda = 300;
        Play("exit Player Coin", "enter Player Coin");
        // A second pickup is refused while a coin is carried, even though the item now holds 300.
        Assert.Equal(150, coins.NumMoneda);
    }

    [Fact]
    public void ReliefTakes10OffAndShowsTheCoinAgain()
    {
        Load("Game");
        var fobia = Get<Fobia>("SafeRoom");
        Play("enter Player Coin");
        fobia.elapsedSeconds = 12;
        Play("enter Player Relief");
        // Relief takes 10 off the count, from 12 to 2.
        Assert.Equal(2, fobia.elapsedSeconds);
        Assert.True(Shown("Coin_full"));
        Assert.False(Shown("Coin_empty"));
    }
}
