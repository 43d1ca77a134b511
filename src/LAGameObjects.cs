/*
 * Ends battles and steps through the turn order using the static BattleProcessor state.
 * ActionProcessor handles one ActionQueue entry per call, either opening the player's turn or
 * letting an enemy attack, and stops the process timer when the list runs out. BattleFinisher
 * shows the result banner, tears down the battle UI and stops its own timer.
 */
using System.Collections.Generic;
using Timers;
using WPFObjects;

namespace LAEngine
{
    public class BattleResult
    {
        public string Res;
        public BattleResult(string _Res) { this.Res = _Res; }
    }

    public class BattleFinisher
    {
        public BattleResult Outcome;
        public Timer EndTimer;
        public void EndBattle() {
            // Only the exact string "Win" counts as victory. Any other value takes the defeat
            // path, whose callback closes the level, destroys and clears the player, and redraws
            // the main menu.
            if (Outcome.Res == "Win") {
                LAGD.TransPic.Show("ПОБЕДА", 1000, () => { LAGD.Player.isBlocked = false; });
            }
            else {
                LAGD.TransPic.Show("ПОРАЖЕНИЕ", 1000, () => { 
                    LAEngine.CloseLevel(); LAGD.Player.Destroy(); LAGD.Player = null; LAGD.backgroundPic.Visible = true; LAEngine.DrawMainMenu(); });
            }
            // This teardown runs right after Show is called, not inside its callback.
            BattleProcessor.b_attack.Destroy();
			BattleProcessor.b_items.Destroy();
			BattleProcessor.b_run.Destroy();
			BattleProcessor.BattleEnemyPanel.Destroy();
			BattleProcessor.PlayerDamagePanel.Destroy();
			BattleProcessor.PlayerArmorPanel.Destroy();
			BattleProcessor.PlayerHPPanel.Destroy();
			BattleProcessor.TurnRect.Destroy();
			foreach (var i in BattleProcessor.ListEnemy)
				i.Destroy();
			LAGD.CombatPic.Destroy();
			EndTimer.Stop();
        }
    }

    public class ActionQueue
    {
        public List<IBattleEntity> ActionList;
        public ActionQueue(List<IBattleEntity> _ActionList) {
            this.ActionList = _ActionList;
        }
    }

    public class ActionProcessor
    {
        public ActionQueue Actions;
        public int ActionIndex;
        public void ProcessNextAction() {
            // Returns without advancing while the player's turn is open, so the index waits until
            // isPlayerTurn is cleared.
            if (BattleProcessor.isPlayerTurn) return;
            // ActionIndex is never reset here, so the caller must set it to 0 for a new round.
            // Example with [Player, Enemy]: the first call opens the player's turn (index 1), a
            // later call makes the enemy attack (index 2), and the next call stops the timer.
            if (ActionIndex == Actions.ActionList.Count)
            	{ BattleProcessor.ProcessTimer.Stop(); 
            	BattleProcessor.Stoptimer = false; return; }
            // The timer interval is taken from the entry being handled, before it acts.
            BattleProcessor.ProcessTimer.Interval = Actions.ActionList[ActionIndex].GetDelay; 
            if (Actions.ActionList[ActionIndex].Pname == "Player")
            {
            	BattleProcessor.isPlayerTurn = true; 
            	BattleProcessor.TurnRect.Text = "ВАШ ХОД"; ActionIndex += 1; 
            }
            else 
            {
            	BattleProcessor.TurnRect.Text = "ХОД ПРОТИВНИКА"; 
            	Actions.ActionList[ActionIndex].Attack(BattleProcessor.PPlayerBattle); ActionIndex += 1; 
            }
        }
    }
}
