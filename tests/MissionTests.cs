/*
 * Plays each mission through the built program with Host.Play and checks with Host.Seen that the
 * dialog, money, map, marker and banner lines come out in the given order. A save of "Mission=N"
 * starts the game at that mission, so each test goes to Boss, waits through his lines and then
 * carries out that one task. Two tests also compare the PlayerPrefs text saved at the end.
 */
using Xunit;

public class MissionTests
{
    [Fact]
    public void StartMeetsBorisOrResumesTheSavedGameInTheSystemLanguage()
    {
        // Without a save the game starts at the first mission, meeting Boris, with no money and
        // Boss as the map's red marker around the player.
        Host.Seen(Host.Play(null, "wait 1").output, "bottom: Meet Boris", "money: 0 RUB", "map: around Player: Boss red");

        // A save of mission 3 with 2500 RUB skips the meeting and resumes with that money; going
        // to Boss then gives the stash mission's line.
        string resumed = Host.Play("Mission=3\nMoney=2500\n", "goto Boss").output;
        Assert.DoesNotContain("Meet Boris", resumed);
        Host.Seen(resumed, "money: 2500 RUB", "map: around Player: Boss red", "bottom: Drug dealer hid few stashes in the city");

        // LANG picks the language: under ru_RU the same start prints the Russian goal and Boss's
        // Russian line.
        Host.Seen(Host.Play(null, "goto Boss", "ru_RU.UTF-8").output, "bottom: Встретьтесь с Борисом",
            "bottom: Есть для тебя поручение. Нужно забрать деньги у одного барыги");
    }

    [Fact]
    public void CourierCarriesTheDealersMoneyToBorisForA1000Reward()
    {
        (string output, string saved) = Host.Play(null, "goto Boss; wait 9; goto Dealer; wait 13; goto Boss; wait 2.9; wait 0.2");
        // While the dealer's money is carried the HUD shows 10000 RUB; on passing only the 1000
        // reward is left. The analytics line is expected only after the extra 0.2 s that follows
        // the 2.9 s wait at Boss.
        Host.Seen(output, "bottom: There are deal for you", "bottom: If you do, i'll give you more serious business",
            "map: around Player: Dealer yellow", "> goto Dealer", "bottom: Are you from Boris?", "bottom: Yes",
            "bottom: Here you are, that's all", "money: 10000 RUB", "map: around Player: Boss red", "> goto Boss",
            "banner: Mission Passed | <color=white>1000 RUB</color>", "money: 1000 RUB", "> wait 0.2", "AppMetrica: Пройдена 1 миссия");
        // Passing the first mission from no save writes Mission=1 with the 1000 RUB that remain.
        Assert.Equal("Mission=1\nMoney=1000\n", saved);
    }

    [Fact]
    public void TestDriveTakesBorissCarToTheCheckpointAndBack()
    {
        // The tap comes while the marker is over VAZ2107 and enters the car, after which the map
        // centres on the car; reaching the checkpoint turns the goal back to Boris.
        Host.Seen(Host.Play("Mission=1\n", "goto Boss; wait 9; goto VAZ2107; wait 0.5; tap; goto Checkpoint; tap; goto Boss").output,
            "marker: over VAZ2107", "> tap", "bottom: Drive to the checkpoint", "marker: none",
            "map: around VAZ2107: Checkpoint yellow", "> goto Checkpoint", "bottom: Back to Boris",
            "> goto Boss", "banner: Mission Passed | <color=white>RESPECT +</color>");
    }

    [Fact]
    public void CarStealingBringsTheCarToBoris()
    {
        // Once the stolen car is entered, the map centres on VAZ2110 and Boss becomes its red
        // target.
        Host.Seen(Host.Play("Mission=2\n", "goto Boss; wait 13; goto VAZ2110; wait 0.5; tap; goto Boss").output,
            "bottom: Steal the car", "marker: over VAZ2110", "map: around Player: VAZ2110 yellow", "> tap",
            "bottom: Back to Boris", "map: around VAZ2110: Boss red", "> goto Boss",
            "banner: Mission Passed | <color=white>10000 RUB</color>", "money: 10000 RUB");
    }

    [Fact]
    public void StashesCountOnceEachAndPay5000()
    {
        // A found stash is gone, so a second "goto Stash 1" has nothing to go to and the count
        // stays at 1/3; the top line is cleared to "-" when Boss is reached.
        Host.Seen(Host.Play("Mission=3\n", "goto Boss; wait 9; goto Stash 1; wait 0.2; goto Stash 1; goto Stash 2; wait 0.2; " +
            "goto Stash 3; wait 0.2; goto Boss").output,
            "bottom: Find stashes", "top: Stashes found: 0/3", "map: around Player: Stash 1 yellow, Stash 2 yellow, Stash 3 yellow",
            "top: Stashes found: 1/3", "> goto Stash 1", "no Stash 1 to go to", "> goto Stash 2", "top: Stashes found: 2/3",
            "top: Stashes found: 3/3", "bottom: Back to Boris", "> goto Boss", "top: -", "banner: Mission Passed | <color=white>5000 RUB</color>");
    }

    [Fact]
    public void TalkReachesTheTaxiDriverEvenByCar()
    {
        // The player reaches Driver 1 while still in VAZ2107, and the car controls are printed as
        // shown again after the goal turns back to Boris.
        Host.Seen(Host.Play("Mission=4\n", "goto Boss; wait 13; goto VAZ2107; wait 0.5; tap; goto Driver 1; wait 13; tap; goto Boss").output,
            "bottom: Talk with a taxi driver", "map: around Player: Driver 1 yellow", "> goto Driver 1",
            "bottom: I know why you came", "bottom: I'm not going to work for the mafia", "bottom: Fuck off",
            "bottom: Back to Boris", "car controls: shown", "> goto Boss", "banner: Mission Passed | <color=white>RESPECT +</color>");
    }

    [Fact]
    public void CarStealingTaxiBringsTheTaxiToBoris()
    {
        // Boss's lines about the taxi driver come first, then the goal to steal his car, which is
        // entered with the tap over it.
        Host.Seen(Host.Play("Mission=5\n", "goto Boss; wait 9; goto Taxi; wait 0.5; tap; goto Boss").output,
            "bottom: The taxi driver made a bad choice", "bottom: Steal his car", "bottom: Steal the taxi driver's car",
            "marker: over Taxi", "map: around Player: Taxi yellow", "> goto Taxi", "> tap", "bottom: Back to Boris",
            "> goto Boss", "banner: Mission Passed | <color=white>10000 RUB</color>");
    }

    [Fact]
    public void StealBusCatchesTheMovingBus()
    {
        // The bus moves as traffic; the tap 0.5 s after going to it still enters it.
        Host.Seen(Host.Play("Mission=6\n", "goto Boss; wait 13; goto PAZ (Traffic); wait 0.5; tap; goto Boss").output,
            "bottom: Steal the bus", "marker: over PAZ (Traffic)", "map: around Player: PAZ (Traffic) yellow", "> tap",
            "bottom: Back to Boris", "> goto Boss", "banner: Mission Passed | <color=white>10000 RUB</color>");
    }

    [Fact]
    public void TakeShareCollectsFromEachDriverAndKeepsOnlyTheReward()
    {
        // Each driver adds 5000 to both the collected count and the money, so the money reads
        // 15000 after three; at Boss it falls to 5000, the reward, with the rest handed over.
        Host.Seen(Host.Play("Mission=7\n", "goto Boss; wait 9; goto Driver 1; wait 13; goto Driver 2; wait 13; goto Driver 3; wait 13; goto Boss").output,
            "top: Сollected: 0/15000", "map: around Player: Driver 1 yellow, Driver 2 yellow, Driver 3 yellow",
            "bottom: Ok, here's the money", "top: Сollected: 5000/15000", "money: 5000 RUB", "top: Сollected: 10000/15000",
            "bottom: Back to Boris", "top: Сollected: 15000/15000", "money: 15000 RUB", "> goto Boss",
            "banner: Mission Passed | <color=white>5000 RUB</color>", "money: 5000 RUB");
    }

    [Fact]
    public void HideStashesLeavesAStashAtEachSpot()
    {
        // Each spot reached raises the count; the stash left behind is named Stash(Clone), so
        // "goto Stash(Clone)" can find it and prints the player's position there.
        Host.Seen(Host.Play("Mission=8\n", "goto Boss; wait 9; goto Spot 1; goto Spot 2; goto Spot 3; goto Stash(Clone); goto Boss").output,
            "top: Stashes: 0/3", "map: around Player: Spot 1 yellow, Spot 2 yellow, Spot 3 yellow", "top: Stashes: 1/3",
            "top: Stashes: 2/3", "bottom: Back to Boris", "top: Stashes: 3/3", "> goto Stash(Clone)", "Player at (-71.5, 0.0, -50.0)",
            "> goto Boss", "banner: Mission Passed | <color=white>5000 RUB</color>");
    }

    [Fact]
    public void NoMissionsLeavesTheSaveAtNine()
    {
        (string output, string saved) = Host.Play("Mission=9\nMoney=700\n", "goto Boss; wait 5");
        // With no mission left, Boss's only line is followed by an empty bottom line.
        Host.Seen(output, "bottom: I have no missions for you now. Come back later", "bottom: -");
        // Nothing is passed, so the save is written back exactly as it was given.
        Assert.Equal("Mission=9\nMoney=700\n", saved);
    }
}
