/*
 * Hands control to a living ally once the player's agent has been dead for two seconds. Each
 * application tick records the main agent and the mission time while it exists. After death, it
 * prefers an ally whose name matches a main-party troop, otherwise a random ally.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TaleWorlds.Library;
using TaleWorlds.DotNet;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Localization;
using TaleWorlds.MountAndBlade.ViewModelCollection;
using System.Runtime.CompilerServices;

namespace ControlYourAlliesAfterDeath
{
	
	public class Main : MBSubModuleBase
	{
		private Agent player = null;
		/// <summary>
		/// Mission time of the last tick that still had a main agent, so the two-second delay
		/// counts from there.
		/// </summary>
		private float timeOfDeath = -1.0f;
	
		protected override void OnApplicationTick(float dt)
		{
			
			if (Game.Current != null && Game.Current.CurrentState <= Game.State.Running && Mission.Current != null && Mission.Current.Scene != null) {
				
				if (Agent.Main != null)
				{
					player = Agent.Main;
					timeOfDeath = Mission.Current.Time;
				}
				else if (player != null && player.Health <= 0.0f && Mission.Current.Time - timeOfDeath >= 2.0f)
				{
					// Searches a radius of 10000000 around the origin for agents on the dead
					// player's team.
					List<Agent> allies = Mission.Current.GetNearbyAllyAgents(new Vec2(0, 0), 10000000, player.Team).ToList();
					// With no allies, player is cleared so the search stops until a new main agent
					// appears.
					if (allies.Count > 0)
					{
						if (Campaign.Current != null && Campaign.Current.MainParty != null && Campaign.Current.MainParty.MemberRoster != null)
						{
							controlAgentFromParty(allies);
						}
						else
                        {
							controlRandomAgent(allies);
                        }
						
					}
					else{ player = null; };
				}
			}
		}

		private void controlRandomAgent(List<Agent> agents)
        {
			controlAgent(agents.GetRandomElement());
		}

		private void controlAgent(Agent agent)
        {
			// Copying the dead player's controller onto the ally is what transfers control.
			agent.Controller = player.Controller;
			ScoreboardVM scoreboard = Mission.Current.GetMissionBehaviour<BattleObserverMissionLogic>()?.BattleObserver as ScoreboardVM;
			scoreboard?.IsMainCharacterDead = false;
			if (agent.Name != null)
			{
				InformationManager.DisplayMessage(new InformationMessage("You are now controlling: " + agent.Name));
			}
		}

		private void controlAgentFromParty(List<Agent> agents)
        {
			List<string> names = new List<string>();
			foreach (Agent agent in agents)
			{
				names.Add(agent.Name);
			}

			List<CharacterObject> party = Campaign.Current.MainParty.MemberRoster.Troops.ToList();

			foreach (CharacterObject character in party)
            {
				// Troops are tried in roster order. IndexOf takes the first matching agent, e.g.
				// troop Archer with names [Recruit, Archer] gives index 1.
				int agentIndex = names.IndexOf(character.Name.ToString());
				if (agentIndex != -1)
                {
					controlAgent(agents.ElementAt(agentIndex));
					return;
				}
            }
			controlRandomAgent(agents);
		}
	}
}
