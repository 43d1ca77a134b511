/*
 * Runs a turn-based fight through static state shared with the entities. StartBattle builds the
 * battle UI and a 250 ms combat timer that charges every fighter's action points. When any fighter
 * is ready, the timer pauses itself with Stoptimer and hands the ready list to ProcessAttack's 100
 * ms queue timer. The attack button hits the enemy chosen by clicking, using SLEnemy, which
 * BattleEntity also writes. EndBattle stops both timers, resets the turn and selection, clears the
 * player's grid cell and passes the outcome to BattleFinisher one second later.
 */
using PABCSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using GraphWPF;
using Timers;
using WPFObjects;

namespace LAEngine
{
    /// <summary>
    /// Класс процессинга боя
    /// </summary>
    public class BattleProcessor
    {
        internal static Timer CombatTimer, ProcessTimer;
        internal static bool Stoptimer;
        internal static bool isPlayerTurn;

        internal static List<IBattleEntity> ListEnemy;
        internal static IBattleEntity PPlayerBattle;

        internal static IBattleEntity SLEnemy;
        internal static PictureWPF BattleEnemyPanel;

        internal static PictureWPF PlayerDamagePanel, PlayerArmorPanel, PlayerHPPanel;

        internal static PictureWPF TurnRect;

        internal static LAButton b_attack, b_run, b_items;
        /// <summary>
        /// Конец боя
        /// </summary>
        /// <param name="Res">Результат боя (Win,Lose)</param>
        public static void EndBattle(string Res)
        {
            CombatTimer.Stop();                                                     //Выключаем таймера
            ProcessTimer.Stop();
            Stoptimer = false;                                                      //Выключаем остановку времени
            PlayerStep = false;
            selectedEnemy = null;                                                   //Выбор врага не переходит в следующий бой

            // Destroys the object on the player's cell and blanks its objType, so the PlayerWorld
            // checks that match on "EnemyPoint" no longer fire for it.
            LAGD.Grid[LAGD.Player.GetY].NullBasedArray[LAGD.Player.GetX].GridObject.Destroy();  //Очищаем обьект с поля
            LAGD.Grid[LAGD.Player.GetY].NullBasedArray[LAGD.Player.GetX].GridObject.objType = "";

            // Declared null first because the lambda captures t, and C# rejects a lambda reading t
            // inside its own initializer; BattleFinisher receives t so it can stop this one-shot
            // delay timer.
            Timer t = null;
            t = new Timer(1000, () =>                                               //Спустя 1 секунду
            {
                new BattleFinisher { Outcome = new BattleResult(Res), EndTimer = t }.EndBattle();    //Завершаем бой (таймер останавливает он же)
            });
            t.Start();
        }
        /// <summary>
        /// Процессинг атаки
        /// </summary>
        /// <param name="ActionList">Список объектов для атаковки</param>
        public static void ProcessAttack(List<IBattleEntity> ActionList)
        {
            // Each call replaces ProcessTimer with a fresh 100 ms timer that steps through the
            // ready list in order.
            var processor = new ActionProcessor { Actions = new ActionQueue(ActionList) };     //Очередь действий по порядку
            ProcessTimer = new Timer(100, processor.ProcessNextAction);                         //Таймер обработки атак
            ProcessTimer.Start();
        }
        
        /// <summary>
        /// Начало боя
        /// </summary>
        public static void StartBattle()
        {
            // CombatTimer is only created at the end of this method, so this callback has to run
            // after StartBattle returns.
            LAGD.TransPic.Show("Начало боя", 1000, () =>            //Начинаем анимацию перехода с надписью начала боя
            {
				CombatTimer.Start();
            });

            b_attack = new LAButton(167, 692, "rect_button_battle.png", "rect_button_battle_click.png");
            b_attack.Text = "АТАКА";
            b_attack.OnClick += () =>
            {
                // PlayerStep is cleared before the attack so a second click cannot strike twice;
                // the target's marker is then destroyed and its lock lifted so it can be selected
                // again.
                if (PlayerStep && selectedEnemy != null)
                {
                    PlayerStep = false;
                    PlayerBattle.Attack(SLEnemy);
                    selectedEnemy.SelectionPicture.Destroy();
                    selectedEnemy.ThisLock = false;
                    selectedEnemy = null;
                }
            };
            b_items = new LAButton(494, 692, "rect_button_battle.png", "rect_button_battle_click.png");
            b_items.Text = "ПРЕДМЕТЫ";
            b_run = new LAButton(820, 692, "rect_button_battle.png", "rect_button_battle_click.png");
            b_run.Text = "ПОБЕГ";
            TurnRect = new PictureWPF(327, 572, "img\\ui\\rect_battle_turn.png");
            // ApplyFontSettings returns the styled object, which is cast back and reassigned so
            // the FontSize and Text set afterwards go to it.
            TurnRect = LAEngine.ApplyFontSettings(TurnRect) as PictureWPF;
            TurnRect.FontSize = 28;
            BattleEnemyPanel = new PictureWPF(167, 616, "img\\ui\\rect_panel_battle.png");
            BattleEnemyPanel = LAEngine.ApplyFontSettings(BattleEnemyPanel) as PictureWPF;

            // Each name gets a five-character "  |  " separator, and Copy keeps Length-5
            // characters from position 1, so "A  |  B  |  " (12 chars) becomes "A  |  B".
            foreach(var m in ListEnemy) BattleEnemyPanel.Text += m.Pname + "  |  ";
            BattleEnemyPanel.Text = PABCSystem.PABCSystem.Copy(BattleEnemyPanel.Text, 1, BattleEnemyPanel.Text.Length - 5);
            
            
            PlayerHPPanel = new PictureWPF(167, 572, "img\\ui\\hp_bar.png");
            PlayerArmorPanel = new PictureWPF(936, 572, "img\\ui\\rect_battle_mini.png");
            PlayerDamagePanel = new PictureWPF(1041, 572, "img\\ui\\rect_battle_mini.png");
            var Icon = new PictureWPF(0, 0, "img\\ui\\icon_hp.png");
            PlayerHPPanel.AddChild(Icon, Alignment.LeftTop);
            PlayerHPPanel = LAEngine.ApplyFontSettings(PlayerHPPanel) as PictureWPF;
            // Reads PlayerBattle, so the player entity must already be assigned, as must ListEnemy
            // above.
            PlayerHPPanel.Text = PlayerBattle.GetHP + "/" + PlayerBattle.GetMaxHP;
            Icon = new PictureWPF(0, 0, "img\\ui\\icon_armor.png");
            PlayerArmorPanel.AddChild(Icon, Alignment.LeftTop);
            Icon = new PictureWPF(0, 0, "img\\ui\\icon_damage.png");
            PlayerDamagePanel.AddChild(Icon, Alignment.LeftTop);
            PlayerDamagePanel = LAEngine.ApplyFontSettings(PlayerDamagePanel) as PictureWPF;
            PlayerDamagePanel.Text = PlayerBattle.GetDamage.ToString();
            CombatTimer = new Timer(250, () =>                  //Таймер боя на который в зависимости от показаний действует атака
            {
                // Once attacks are dispatched Stoptimer stays true, so every tick does nothing
                // until it is cleared again.
                if (Stoptimer) return;           //Если идет остановка, не работаем
                // BattleEntity.Death removes enemies from this list, and an empty list is taken as
                // a win before anyone is charged.
                if (ListEnemy.Count == 0) { EndBattle("Win"); return; }     //Если противников не осталось, игрок победил
                var l = new List<IBattleEntity>();              //Список объектов для атаковки
                // Every tick adds each fighter's agility to its action points, and those reaching
                // 10 go into l; a skeleton with agility 4 reaches 4, 8, then 12, so on its third
                // tick it is added with 2 points left over.
                foreach (var m in EnemyList)                    //Перебираем врагов
                    if (m.AddAction()) l.Add(m);                //Добавляем действие, если может атаковать в список
                // The player is appended after the enemies, so when both are ready on one tick the
                // enemies come first in the list.
                if (PPlayerBattle.AddAction()) l.Add(PPlayerBattle);//Добавялем действие у игрока, если может атаковать в список
                if (l.Count > 0)                                    //Если больше 0 атакующих
                {
                    Stoptimer = true;
                    ProcessAttack(l);
                }
            });
        }
        /// <summary>
        /// Панель битвы
        /// </summary>
        public static PictureWPF PBattleEnemyPanel
        {
            get
            {
                return BattleEnemyPanel;
            }
            set
            {
                BattleEnemyPanel = value;
            }
        }
        /// <summary>
        /// Ход игрока
        /// </summary>
        public static bool PlayerStep
        {
            get
            {
                return isPlayerTurn;
            }
            set
            {
                isPlayerTurn = value;
            }
        }
        /// <summary>
        /// Объект игрока на сражении
        /// </summary>
        public static IBattleEntity PlayerBattle
        {
            get
            {
                return PPlayerBattle;
            }
            set
            {
                PPlayerBattle = value;
            }
        }
        /// <summary>
        /// Список врагов в сражении
        /// </summary>
        public static List<IBattleEntity> EnemyList
        {
            get
            {
                return ListEnemy;
            }
            set
            {
                ListEnemy = value;
            }
        }
        /// <summary>
        /// Выбранный враг в сражении
        /// </summary>
        public static IBattleEntity selectedEnemy
        {
            // selectedEnemy and SLEnemy are the same storage, so a selection made by a click in
            // BattleEntity is what the attack button and EndBattle see here.
            get
            {
                return SLEnemy;
            }
            set
            {
                SLEnemy = value;
            }
        }
    }
}
