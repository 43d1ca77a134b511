/*
 * Player side of a battle, with fixed starting stats. Its overrides attack without an HP check or
 * animation, end the battle as a loss on death instead of leaving EnemyList, and refresh the HP
 * panel after every hit.
 */
using PABCSystem;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WPFObjects;


namespace LAEngine
{
    /// <summary>
    /// Объект игрока в битве
    /// </summary>
    public class BattlePlayer : BattleEntity
    {
        public BattlePlayer()
        {
            LALoader l = new LALoader("data/userdata.json");
            hp = 20;                                                        //Статистика игрока
            max_hp = hp;
            attackDmg = 8;
            // With agility 5 and the 250 ms combat tick, AddAction goes to 5 and then to 10, which
            // resets to 0 and returns true, so the player acts every second tick.
            agility = 5;
            name = "Player";
            delay = 250;                                                    //Задержка 0.25 секунды
        }
        public override void Attack(IBattleEntity E)
        {
            if (E == null) return;
            E.Damage(attackDmg);                                            //Враг получает урон
        }
        public override void Death()
        {
            PABCSystem.PABCSystem.Writeln("Игрок проиграл");
            BattleProcessor.EndBattle("Lose");                              //Смерть, когда здоровье 0
        }
        public override void Damage(int Dmg)
        {
            hp -= Dmg;                                                      //ХП применяет урон
            if (hp <= 0)                                                    //Если ХП 0, вызываем смерть
            {
                Death();
                // Clamped after Death so the panel never shows a negative value: hp 3 hit for 8
                // gives -5, then 0, shown as 0/20.
                hp = 0;
            }

            BattleProcessor.PlayerHPPanel.Text = hp + "/" + max_hp;
        }
    }
}
