/*
 * Builds a mission from the command line and ticks the mod three times, printing who is in control
 * after each tick. The first argument lists party troops by comma, is empty for no campaign, or is
 * a dash to drop the battle observer; the remaining arguments name allies on the player's team.
 */
#:project ../src
// Plays the game's part: the player dies in battle after the first second.
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
using TaleWorlds.MountAndBlade.ViewModelCollection;

Game.Current = new();
var scoreboard = new ScoreboardVM();
var player = new Agent { Name = "Player", Team = new(), Controller = Agent.ControllerType.Player };
Mission.Current = new()
{
	Scene = new(),
	Agents = [player, .. args.Skip(1).Select(name => new Agent { Name = name, Team = player.Team })],
	MissionBehaviours = args[0] == "-" ? [] : [new BattleObserverMissionLogic { BattleObserver = scoreboard }]
};
if (args[0] != "")
	Campaign.Current = new() { MainParty = new() { MemberRoster = new() { Troops = [.. args[0].Split(',').Select(name => new CharacterObject { Name = new(name) })] } } };
var mod = new ControlYourAlliesAfterDeath.Main();
for (int second = 1; second <= 3; second++)
{
	mod.Tick(1);
	// Agent.Main is null, printed as nobody, once no living agent is player-controlled.
	Console.WriteLine($"{second}s: {Agent.Main?.Name ?? "nobody"}, dead: {scoreboard.IsMainCharacterDead}");
	if (second == 1)
	{
		player.Health = 0;
		scoreboard.IsMainCharacterDead = true;
	}
}
