// Stands in for the game: what src/Main.cs uses of it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaleWorlds.Library { public record struct Vec2(float X, float Y); }

namespace TaleWorlds.DotNet { public static class Extensions { public static T GetRandomElement<T>(this List<T> list) => list[new Random().Next(list.Count)]; } }

namespace TaleWorlds.Core
{
	public class Game { public enum State { Running } public static Game Current; public State CurrentState; }
	public record struct InformationMessage(string Text);
	public static class InformationManager { public static void DisplayMessage(InformationMessage message) => Console.WriteLine(message.Text); }
}

namespace TaleWorlds.Localization { public class TextObject(string value) { public override string ToString() => value; } }

namespace TaleWorlds.MountAndBlade
{
	public class Team;
	public class Agent
	{
		public enum ControllerType { AI, Player }
		public static Agent Main => Mission.Current.Agents.Find(agent => agent.Health > 0 && agent.Controller == ControllerType.Player);
		public string Name;
		public float Health = 100;
		public Team Team;
		public ControllerType Controller;
	}
	public class Mission
	{
		public static Mission Current;
		public object Scene;
		public float Time;
		public List<Agent> Agents;
		public List<object> MissionBehaviours;
		public T GetMissionBehaviour<T>() => MissionBehaviours.OfType<T>().FirstOrDefault();
		/// <summary>
		/// This stub ignores the center and radius, so every living teammate counts as nearby
		/// however far away it is, unlike the game, which only returns allies within the radius of
		/// the center.
		/// </summary>
		public List<Agent> GetNearbyAllyAgents(Library.Vec2 center, float radius, Team team) => Agents.FindAll(agent => agent.Team == team && agent.Health > 0);
	}
	public class BattleObserverMissionLogic { public object BattleObserver; }
	public class MBSubModuleBase
	{
		public void Tick(float dt) { Mission.Current.Time += dt; OnApplicationTick(dt); }
		protected virtual void OnApplicationTick(float dt) { }
	}
}

namespace TaleWorlds.MountAndBlade.ViewModelCollection { public class ScoreboardVM { public bool IsMainCharacterDead; } }

namespace TaleWorlds.CampaignSystem
{
	public class CharacterObject { public Localization.TextObject Name; }
	public class TroopRoster { public List<CharacterObject> Troops; }
	public class MobileParty { public TroopRoster MemberRoster; }
	public class Campaign { public static Campaign Current; public MobileParty MainParty; }
}
