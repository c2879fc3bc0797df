/*
 * Each test starts the built Play.dll as a child process with its own data folder. It writes the
 * joined commands and a final quit to standard input, and it fails on any standard error output or
 * a non-zero exit code. Shown extracts the printed values for one UI path in the order they
 * appear, and Saved reads the files that the run wrote. ToLevels, ToRace and Finish are shared
 * command prefixes; a test that calls Play twice reuses the same folder to check what carried
 * over.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Each test plays the example as a user would: a fresh data folder, typed commands on standard input,
/// assertions on what it prints and on the files it saves.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// These are path prefixes into the UI hierarchy; the commands and the Shown lookups append
	/// child names to them.
	/// </summary>
	const string Top = "[UI]/TopPanel/", Boat = "[UI]/SelectBoatPanel/", Level = "[UI]/SelectLevelPanel/", Result = "[UI]/GameResultPanel/Back/";
	const string Speed = Boat + "BoatInfo/MaxSpeedInfo/BaseNumber/PlusNumber", SpeedCost = Boat + "BottomPlusBack/MaxSpeedPlusBtn/Gold/Value", SpeedPlus = Boat + "BottomPlusBack/MaxSpeedPlusBtn/BtnCollider";
	const string Count = "[UI]/OptionPanel/ItemBtn/Count", Round = "[UI]/GameInfoPanel/Round/Text", Timer = "[UI]/GameInfoPanel/TimerBack/TimerValue";

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets an empty folder, shared only by
	/// that test's own runs.
	/// </summary>
	readonly string data = Path.Combine(Path.GetTempPath(), "boatgame-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// When this is null, GAME_LANGUAGE is not set here, so the child keeps whatever value it
	/// inherits.
	/// </summary>
	string language;

	/// <summary>
	/// The steps close the daily reward, open mode one and confirm the boat. Take(1) or Take(2)
	/// stops earlier, on the title screen or the boat screen.
	/// </summary>
	static readonly string[] ToLevels = { "click [UI]/DailyRewardPanel/Back/CloseBtn", "click [UI]/StartPanel/StartModeOneBtn", "click " + Boat + "StartBtn" };
	// From Go to the race running: the countdown and the first tutorials, which stop the game until tapped.
	static readonly string[] ToRace = { "click " + Level + "BlackBack/GoBtn", "drive 60", "click [UI]/TutorialPanel/Tutorial8/Btn" };
	static readonly string[] Finish = { "drive 120" };

	/// <summary>
	/// Flattens the command groups in order, so groups like ToLevels and Do(...) can be chained as
	/// separate arguments.
	/// </summary>
	string Play(params string[][] parts)
	{
		// The path is quoted in case the output folder contains spaces.
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Play.dll") + "\"")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = AppContext.BaseDirectory,
		};
		psi.Environment["GAME_DATA_DIR"] = data;
		if (language != null) psi.Environment["GAME_LANGUAGE"] = language;
		using (Process p = Process.Start(psi))
		{
			// Without the trailing quit the child would keep waiting for input. Closing the stream
			// afterwards signals that no more input is coming.
			p.StandardInput.Write(string.Join("\n", parts.SelectMany(x => x)) + "\nquit\n");
			p.StandardInput.Close();
			// Standard error is drained in the background while standard output is read. If a full
			// error pipe blocked the child, the stdout read could hang.
			var err = p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.Equal("", err.Result);
			Assert.Equal(0, p.ExitCode);
			return output;
		}
	}

	/// <summary>
	/// Turns an inline list of commands into an array that can be passed to Play as one group.
	/// </summary>
	static string[] Do(params string[] lines) { return lines; }

	/// <summary>The values printed for PATH by `text` or `active`, in order.</summary>
	static string[] Shown(string output, string path)
	{
		// Matches only lines that begin with the exact path followed by " = ", so a query for
		// .../BaseNumber skips .../BaseNumber/PlusNumber. The +3 skips that separator, so "[UI]/X
		// = 300" gives "300". TrimEnd drops a Windows carriage return.
		return output.Split('\n').Where(l => l.StartsWith(path + " = ")).Select(l => l.Substring(path.Length + 3).TrimEnd('\r')).ToArray();
	}

	string Saved(string file) { return File.ReadAllText(Path.Combine(data, file)); }

	/// <summary>
	/// A fresh folder starts with 300 coins and no stars.
	/// </summary>
	[Fact]
	public void TitleScreenOpensWithThePlayersCoinsAndStars()
	{
		string o = Play(Do("text " + Top + "Coin/Value", "text " + Top + "Star/Value", "text [UI]/StartPanel/StartModeOneBtn/Text"));
		Assert.Equal(new[] { "300" }, Shown(o, Top + "Coin/Value"));
		Assert.Equal(new[] { "0" }, Shown(o, Top + "Star/Value"));
		Assert.Equal(new[] { "Start" }, Shown(o, "[UI]/StartPanel/StartModeOneBtn/Text"));
	}

	/// <summary>
	/// On the first run the panel opens by itself, and clicking Day1 twice pays only once: 300 + 50
	/// = 350, which is also saved. On the second run, in the same folder, the panel stays shut.
	/// Opening it through DailyBtn and clicking Day1 pays nothing more, and Day2's text is shown.
	/// </summary>
	[Fact]
	public void DailyRewardIsClaimedOnceADay()
	{
		const string day = "[UI]/DailyRewardPanel/Back/Day1";
		string o = Play(Do("active [UI]/DailyRewardPanel", "active " + day + "/GetText", "click " + day, "click " + day, "text " + Top + "Coin/Value", "active " + day + "/GotImg"));
		Assert.Equal(new[] { "true", "true", "350", "true" }, Shown(o, "[UI]/DailyRewardPanel").Concat(Shown(o, day + "/GetText")).Concat(Shown(o, Top + "Coin/Value")).Concat(Shown(o, day + "/GotImg")));
		Assert.Contains("coin=\"350\"", Saved("PlayerInfo.xml"));

		o = Play(Do("active [UI]/DailyRewardPanel", "click [UI]/StartPanel/DailyBtn", "click " + day, "text " + Top + "Coin/Value", "active [UI]/DailyRewardPanel/Back/Day2/DayText"));
		Assert.Equal(new[] { "false" }, Shown(o, "[UI]/DailyRewardPanel"));
		Assert.Equal(new[] { "350" }, Shown(o, Top + "Coin/Value"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/DailyRewardPanel/Back/Day2/DayText"));
	}

	[Fact]
	public void SettingsVolumesAreKept()
	{
		const string sound = "[UI]/SettingPanel/SettingBack/SoundControl/", music = "[UI]/SettingPanel/SettingBack/MusicControl/";
		// The music slider at 0 turns its off icon on, while the sound slider at 0.25 does not.
		// The sound value is stored as a tab-separated line in PlayerPrefs.txt.
		string o = Play(ToLevels.Take(1).ToArray(), Do("click " + Top + "SettingBtn", "slide " + sound + "Slider 0.25", "slide " + music + "Slider 0", "active " + music + "SwitchIconOff", "active " + sound + "SwitchIconOff"));
		Assert.Equal(new[] { "true" }, Shown(o, music + "SwitchIconOff"));
		Assert.Equal(new[] { "false" }, Shown(o, sound + "SwitchIconOff"));
		Assert.Contains("sfxvolume\t0.25", Saved("PlayerPrefs.txt"));

		// This second run reads the same prefs file, so both icons come back the way they were
		// left.
		o = Play(Do("click " + Top + "SettingBtn", "active " + music + "SwitchIconOff", "active " + sound + "SwitchIconOff"));
		Assert.Equal(new[] { "true" }, Shown(o, music + "SwitchIconOff"));
		Assert.Equal(new[] { "false" }, Shown(o, sound + "SwitchIconOff"));
	}

	[Fact]
	public void BoatsAreBrowsedAndUpgradedAndPromptWhenCoinsOrStarsAreShort()
	{
		// The first two upgrades cost 100 and then 200 and spend every coin, so the third click
		// opens the coin prompt. The prompt's OKBtn_E plays a video, and the next boat costs 500.
		string o = Play(ToLevels.Take(2).ToArray(), Do(
			"text " + Boat + "BoatInfo/MaxSpeedInfo/BaseNumber", "text " + SpeedCost,
			"click " + SpeedPlus, "text " + Speed, "text " + SpeedCost, "text " + Top + "Coin/Value",
			"click " + SpeedPlus, "click " + SpeedPlus, "active [UI]/NeedMoreCoinPanel", "text " + Top + "Coin/Value",
			"click [UI]/NeedMoreCoinPanel/Back/OKBtn_E", "text " + Top + "Coin/Value", "active [UI]/NeedMoreCoinPanel",
			"click " + Boat + "BoatPreview/NextBtn", "text " + Boat + "BottomPlusBack/GoldIcon/Price", "active " + Boat + "StartBtn",
			"click " + Boat + "BuyBtn", "active [UI]/NeedMoreStarPanel"));
		// The base speed is 112, and one step adds 8.
		Assert.Equal(new[] { "112" }, Shown(o, Boat + "BoatInfo/MaxSpeedInfo/BaseNumber"));
		Assert.Equal(new[] { "100", "200" }, Shown(o, SpeedCost));
		Assert.Equal(new[] { "+8" }, Shown(o, Speed));
		// 300 - 100, then 200 - 200, then the video after the prompt pays 200
		Assert.Equal(new[] { "200", "0", "200" }, Shown(o, Top + "Coin/Value"));
		Assert.Equal(new[] { "true", "false" }, Shown(o, "[UI]/NeedMoreCoinPanel"));
		Assert.Equal(new[] { "500" }, Shown(o, Boat + "BottomPlusBack/GoldIcon/Price"));
		Assert.Equal(new[] { "false" }, Shown(o, Boat + "StartBtn"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/NeedMoreStarPanel"));
		// Two paid steps are saved as addspeed 2.
		Assert.Contains("addspeed=\"2\"", Saved("BoatInfo.xml"));
	}

	[Fact]
	public void AnUpgradeCostsMoreEachStepAndStopsAtItsCap()
	{
		const string flex = Boat + "BottomPlusBack/FlexiPlusBtn/";
		// Nine coin videos at 200 each build the balance needed to afford all five speed steps.
		string[] videos = Enumerable.Repeat("click " + Top + "PlusBtn", 9).ToArray();
		string[] five = Enumerable.Repeat("click " + SpeedPlus, 5).ToArray();
		string o = Play(ToLevels.Take(2).ToArray(), videos, five, Do("text " + Speed, "text " + SpeedCost, "text " + Top + "Coin/Value",
			"click " + SpeedPlus, "text " + Top + "Coin/Value", "active [UI]/NeedMoreCoinPanel",
			"click " + flex + "BtnCollider", "text " + Boat + "BoatInfo/FlexiInfo/BaseNumber/PlusNumber", "text " + flex + "Gold/Value"));
		// 300 + 9 × 200 = 2100, less 100 + 200 + 300 + 400 + 500
		Assert.Equal(new[] { "+40" }, Shown(o, Speed));
		Assert.Equal(new[] { "MAX" }, Shown(o, SpeedCost));
		Assert.Equal(new[] { "600", "600" }, Shown(o, Top + "Coin/Value"));
		Assert.Equal(new[] { "false" }, Shown(o, "[UI]/NeedMoreCoinPanel"));
		// After one flexi step its next cost reads 200.
		Assert.Equal(new[] { "+1" }, Shown(o, Boat + "BoatInfo/FlexiInfo/BaseNumber/PlusNumber"));
		Assert.Equal(new[] { "200" }, Shown(o, flex + "Gold/Value"));
	}

	[Fact]
	public void ChineseSystemsGetChineseTextsAndHideEnglishOnlyButtons()
	{
		// The child runs with GAME_LANGUAGE set to Chinese.
		language = "Chinese";
		const string star = "[UI]/NeedMoreStarPanel/Back/";
		string o = Play(Do("text [UI]/StartPanel/StartModeOneBtn/Text"), ToLevels.Take(2).ToArray(), Do("click " + Boat + "BoatPreview/NextBtn", "click " + Boat + "BuyBtn",
			"active " + star + "OKBtn", "active " + star + "OKBtn_E", "click " + star + "OKBtn", "click " + Boat + "BoatPreview/PrevBtn", "click " + Boat + "StartBtn", "text " + Level + "BlackBack/Icon/Name"));
		Assert.Equal(new[] { "开始游戏" }, Shown(o, "[UI]/StartPanel/StartModeOneBtn/Text"));
		// In this language the star prompt shows OKBtn and hides OKBtn_E.
		Assert.Equal(new[] { "true", "false" }, Shown(o, star + "OKBtn").Concat(Shown(o, star + "OKBtn_E")));
		Assert.Equal(new[] { "碧海湾" }, Shown(o, Level + "BlackBack/Icon/Name"));
	}

	[Fact]
	public void CoinVideoPaysAndIsSaved()
	{
		// One coin video pays 200, and the run logs the reward line and saves the new total.
		string o = Play(ToLevels.Take(1).ToArray(), Do("click " + Top + "PlusBtn", "text " + Top + "Coin/Value"));
		Assert.Contains("Ads: rewarded video watched (Coin, 200)", o);
		Assert.Equal(new[] { "500" }, Shown(o, Top + "Coin/Value"));
		Assert.Contains("coin=\"500\"", Saved("PlayerInfo.xml"));
	}

	[Fact]
	public void ALevelAndModeAreChosenAndGoLoadsTheRace()
	{
		const string go = Level + "BlackBack/GoBtn", levels = Level + "BlackBack/LevelBox/SelectBtns/";
		// In Prop mode, Level2 is still locked, so Go hides and the name reads "Locked". Level1
		// shows Go again. Go loads Level1001 with its items, leaves Level1002 hidden and opens the
		// ready panel with round 1/2.
		string o = Play(ToLevels, Do("click " + Level + "MapCurors/Prop", "click " + levels + "Level2", "active " + go, "text " + Level + "BlackBack/Icon/Name",
			"click " + levels + "Level1", "active " + go, "text " + Level + "BlackBack/Icon/Name", "click " + go,
			"active [Scenes]/Levels/Level1001/Items", "active [Scenes]/Levels/Level1002", "active [UI]/OptionPanel/ItemBtn", "active [UI]/ReadyPanel", "text " + Round));
		Assert.Equal(new[] { "false", "true" }, Shown(o, go));
		Assert.Equal(new[] { "Locked", "Azure Bay" }, Shown(o, Level + "BlackBack/Icon/Name"));
		Assert.Equal(new[] { "true" }, Shown(o, "[Scenes]/Levels/Level1001/Items"));
		Assert.Equal(new[] { "false" }, Shown(o, "[Scenes]/Levels/Level1002"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/OptionPanel/ItemBtn"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/ReadyPanel"));
		Assert.Equal(new[] { "1/2" }, Shown(o, Round));
	}

	[Fact]
	public void ARacingRaceEndsAfterTheSetLapsWithRankStarsAndReward()
	{
		// Two laps are set, so the round counter moves from 1/2 to 2/2. Finishing third of four
		// earns one star and the level's 100 coins: 300 + 100 = 400. On a first race the time
		// equals the best time.
		string o = Play(ToLevels, ToRace, Do("drive 10", "text " + Round, "drive 15", "text " + Round), Finish, Do(
			"text " + Result + "ResultInfo/Rank/Value", "text " + Result + "ResultInfo/Reward/Value", "text " + Result + "ResultInfo/Time/Value", "text " + Result + "ResultInfo/Best/Value",
			"active " + Result + "Stars/Star1/Star", "active " + Result + "Stars/Star2/Star", "active " + Result + "Complete", "text " + Top + "Coin/Value"));
		Assert.Equal(new[] { "1/2", "2/2" }, Shown(o, Round));
		Assert.Contains("result shown after", o);
		// third of four: one star, the level's reward
		Assert.Equal(new[] { "3rd" }, Shown(o, Result + "ResultInfo/Rank/Value"));
		Assert.Equal(new[] { "100" }, Shown(o, Result + "ResultInfo/Reward/Value"));
		Assert.Equal(new[] { "true", "false", "true" }, Shown(o, Result + "Stars/Star1/Star").Concat(Shown(o, Result + "Stars/Star2/Star")).Concat(Shown(o, Result + "Complete")));
		Assert.Equal(Shown(o, Result + "ResultInfo/Time/Value"), Shown(o, Result + "ResultInfo/Best/Value"));
		Assert.Contains("coin=\"400\" star=\"1\"", Saved("PlayerInfo.xml"));
		// Split takes the text after the first "1002", so the unlock checked is Level1002's.
		Assert.Contains("unlock=\"True\"", Saved("LevelInfo.xml").Split("1002")[1]);
	}

	[Fact]
	public void ItemPickupsReachTheItemListAndAreUsed()
	{
		// the first shield pickup stops the game for its tutorial, which a key closes
		string o = Play(ToLevels, Do("click " + Level + "MapCurors/Prop"), ToRace, Do("drive 13", "key", "text " + Count, "active [UI]/OptionPanel/ItemBtn/ItemIcon",
			"click [UI]/OptionPanel/ItemBtn", "text " + Count, "active [UI]/OptionPanel/ItemBtn/ItemIcon", "text [UI]/GameInfoPanel/GetCoinIcon/X/No"),
			Enumerable.Repeat(Do("drive 10", "key"), 8).SelectMany(x => x).ToArray(), Do("text [UI]/GameInfoPanel/GetCoinIcon/X/No", "text " + Result + "ResultInfo/Reward/Value"));
		Assert.Equal(new[] { "1", "" }, Shown(o, Count));
		Assert.Equal(new[] { "true", "false" }, Shown(o, "[UI]/OptionPanel/ItemBtn/ItemIcon"));
		// each gold pickup shows 10, and the result's reward is the level's 100 plus the gold
		string[] gold = Shown(o, "[UI]/GameInfoPanel/GetCoinIcon/X/No");
		Assert.NotEqual("0", gold[0]);
		// The final reward is checked as the level's 100 plus the gold counter shown just before
		// the result.
		Assert.Equal((100 + int.Parse(gold[1])).ToString(), Shown(o, Result + "ResultInfo/Reward/Value").Single());
	}

	[Fact]
	public void AnItemTutorialStopsTheGameOnceUntilAKey()
	{
		const string shield = "[UI]/TutorialPanel/Tutorial3";
		// While the shield tutorial is open, the timer does not move across a wait. After a key it
		// advances again and the panel is gone.
		string o = Play(ToLevels, Do("click " + Level + "MapCurors/Prop"), ToRace, Do("drive 13", "text " + shield + "/Back/Des", "text " + Timer, "wait 1", "text " + Timer,
			"key", "wait 1", "active " + shield, "text " + Timer));
		Assert.Contains("the game waits for a tap after", o);
		Assert.Equal(new[] { "Shield: blocks swaps and ice for 3 seconds" }, Shown(o, shield + "/Back/Des"));
		string[] timer = Shown(o, Timer);
		Assert.Equal(timer[0], timer[1]);
		Assert.NotEqual(timer[1], timer[2]);
		Assert.Equal(new[] { "false" }, Shown(o, shield));

		// a second start: the shield's tutorial is not shown again; the first nitro pickup shows its own
		o = Play(ToLevels, Do("click " + Level + "MapCurors/Prop", "click " + Level + "BlackBack/GoBtn", "drive 60", "text " + shield + "/Back/Des", "text [UI]/TutorialPanel/Tutorial1/Back/Des"));
		Assert.Equal(new[] { "" }, Shown(o, shield + "/Back/Des"));
		Assert.Equal(new[] { "Nitro: a burst of speed for 2 seconds" }, Shown(o, "[UI]/TutorialPanel/Tutorial1/Back/Des"));
	}

	[Fact]
	public void SurvivalEliminatesTheLastBoatEveryThirtySeconds()
	{
		// Standing still through the tutorials, the player is still 4/4 with no result at 24
		// seconds. After 6 more seconds the result shows 4th at 00:30:00, with Fail shown and Best
		// hidden.
		string o = Play(ToLevels, Do("click " + Level + "MapCurors/Survival", "click " + Level + "BlackBack/GoBtn", "wait 5", "active [UI]/TutorialPanel/Tutorial6", "key",
			"wait 5", "click [UI]/TutorialPanel/Tutorial8/Btn", "wait 24", "text [UI]/GameInfoPanel/Rank/Text", "active [UI]/GameResultPanel", "wait 6",
			"active [UI]/GameResultPanel", "text " + Result + "ResultInfo/Rank/Value", "text " + Result + "ResultInfo/Time/Value", "active " + Result + "ResultInfo/Best", "active " + Result + "Fail"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/TutorialPanel/Tutorial6"));
		Assert.Equal(new[] { "4/4" }, Shown(o, "[UI]/GameInfoPanel/Rank/Text"));
		// the player, standing still, is last at 30 s and out
		Assert.Equal(new[] { "false", "true" }, Shown(o, "[UI]/GameResultPanel"));
		Assert.Equal(new[] { "4th" }, Shown(o, Result + "ResultInfo/Rank/Value"));
		Assert.Equal(new[] { "00:30:00" }, Shown(o, Result + "ResultInfo/Time/Value"));
		Assert.Equal(new[] { "false", "true" }, Shown(o, Result + "ResultInfo/Best").Concat(Shown(o, Result + "Fail")));
	}

	[Fact]
	public void TurningAwayShowsTheWrongWayPanelAndItsButtonTurnsTheBoatBack()
	{
		const string wrong = "[UI]/WrongWayPanel";
		// Holding accelerate and left for 3 seconds turns the boat away, which shows the panel.
		// Its button turns the boat back, and one second later the panel is hidden.
		string o = Play(ToLevels, ToRace, Do("active " + wrong, "down [UI]/OptionPanel/AccelerateTrigger", "down [UI]/OptionPanel/LeftTrigger", "wait 3", "up [UI]/OptionPanel/LeftTrigger",
			"active " + wrong, "text " + wrong + "/WrongTextBtn", "click " + wrong + "/WrongTextBtn", "wait 1", "active " + wrong));
		Assert.Equal(new[] { "false", "true", "false" }, Shown(o, wrong));
		// Carriage returns are removed so the two-line button text matches on Windows too.
		Assert.Contains(wrong + "/WrongTextBtn = Wrong way!\nTap to turn back", o.Replace("\r", ""));
	}

	[Fact]
	public void PauseContinuesRestartsAndExits()
	{
		const string pause = "click [UI]/OptionPanel/PauseBtn";
		// The timer does not move while paused and moves again after Continue. ReStart shows the
		// ready panel with the timer at 00:00:00. Exit returns to level select, not to the start
		// panel.
		string o = Play(ToLevels, ToRace, Do("wait 2", pause, "text " + Timer, "wait 2", "text " + Timer, "click [UI]/PausePanel/Back/ContinueBtn", "active [UI]/PausePanel",
			"wait 1", "text " + Timer, pause, "click [UI]/PausePanel/Back/ReStartBtn", "active [UI]/ReadyPanel", "text " + Timer,
			"wait 5", pause, "click [UI]/PausePanel/Back/ExitBtn", "active [UI]/SelectLevelPanel", "active [UI]/StartPanel"));
		string[] timer = Shown(o, Timer);
		Assert.Equal(timer[0], timer[1]);
		Assert.NotEqual(timer[1], timer[2]);
		Assert.Equal("00:00:00", timer[3]);
		Assert.Equal(new[] { "false" }, Shown(o, "[UI]/PausePanel"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/ReadyPanel"));
		Assert.Equal(new[] { "true", "false" }, Shown(o, "[UI]/SelectLevelPanel").Concat(Shown(o, "[UI]/StartPanel")));
	}

	[Fact]
	public void TheResultDoublesReplaysGoesOnAndReturnsWithTheUnlockNotice()
	{
		const string reward = Result + "ResultInfo/Reward/Value";
		string[] times = Do("text " + Result + "ResultInfo/Time/Value", "text " + Result + "ResultInfo/Best/Value");
		// The double button pays the 100 reward again, to 200, and then hides. Replay reopens the
		// ready panel, and a 2-second left turn slows the replay. Next loads Level1002, and Back
		// then shows the unlock notice.
		string o = Play(ToLevels, ToRace, Finish, times, Do("click " + reward + "/GoldIcon/DoubleGetBtn", "text " + reward, "active " + reward + "/GoldIcon/DoubleGetBtn",
			"click " + Result + "Btns/Replay", "active [UI]/GameResultPanel", "active [UI]/ReadyPanel", "wait 5", "down [UI]/OptionPanel/LeftTrigger", "wait 2", "up [UI]/OptionPanel/LeftTrigger"), Finish, times, Do(
			"click " + Result + "Btns/Next", "active [Scenes]/Levels/Level1002", "wait 5"), Finish, Do(
			"click " + Result + "Btns/Back", "active [UI]/UnLockPanel", "text [UI]/UnLockPanel/UnLockBack/Des", "text " + Top + "Star/Value"));
		Assert.Contains("Ads: rewarded video watched (ResultDouble, 100)", o);
		Assert.Equal("200", Shown(o, reward)[0]);
		Assert.Equal(new[] { "false", "false", "true" }, Shown(o, reward + "/GoldIcon/DoubleGetBtn").Concat(Shown(o, "[UI]/GameResultPanel")).Concat(Shown(o, "[UI]/ReadyPanel")));
		// Split yields one more piece than there are matches, so the length minus one counts three
		// results.
		Assert.Equal(3, o.Split("result shown after").Length - 1);
		// the replay, slowed by a turn at the start, keeps the first race's best time
		string[] time = Shown(o, Result + "ResultInfo/Time/Value"), best = Shown(o, Result + "ResultInfo/Best/Value");
		// An ordinal comparison orders the times correctly only while they keep the same
		// zero-padded width.
		Assert.True(string.CompareOrdinal(time[1], time[0]) > 0);
		Assert.Equal(new[] { time[0], time[0] }, best);
		Assert.Equal(new[] { "true" }, Shown(o, "[Scenes]/Levels/Level1002"));
		Assert.Equal(new[] { "true" }, Shown(o, "[UI]/UnLockPanel"));
		Assert.StartsWith("New level unlocked", Shown(o, "[UI]/UnLockPanel/UnLockBack/Des").Single());
	}

	[Fact]
	public void ProgressIsKeptAcrossASecondStart()
	{
		// The first run finishes a race and saves the results; the second run reads them back from
		// the same folder.
		Play(ToLevels, ToRace, Finish);
		// Coins and stars carry over as 400 and 1. Level 2's lock is hidden, and the Racing mode's
		// first star is shown unmasked.
		string o = Play(Do("text " + Top + "Coin/Value", "text " + Top + "Star/Value", "click [UI]/StartPanel/StartModeOneBtn", "click " + Boat + "StartBtn",
			"active " + Level + "BlackBack/LevelBox/Locks/Lock2", "active " + Level + "MapCurors/Racing/Stars/Star1/Mask", "active " + Level + "MapCurors/Racing/Stars/Star2/Mask"));
		Assert.Equal(new[] { "400" }, Shown(o, Top + "Coin/Value"));
		Assert.Equal(new[] { "1" }, Shown(o, Top + "Star/Value"));
		Assert.Equal(new[] { "false" }, Shown(o, Level + "BlackBack/LevelBox/Locks/Lock2"));
		// the mode's one star shows without its mask
		Assert.Equal(new[] { "false", "true" }, Shown(o, Level + "MapCurors/Racing/Stars/Star1/Mask").Concat(Shown(o, Level + "MapCurors/Racing/Stars/Star2/Mask")));
	}
}
