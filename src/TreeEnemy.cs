/*
 * Tree enemy with middling stats; its sprite returns to Idle after Hit and Attack, and the Death
 * animation ends by destroying the entity's visuals.
 */
using WPFObjects;

namespace LAEngine
{
    /// <summary>
    /// Враг древо
    /// </summary>
    public class TreeEnemy : BattleEntity
    {
        public TreeEnemy(int X, int Y)
        {
            attackDmg = 4;                                                  //Статистика древа
            // Agility 2 gives an attack every fifth 250 ms tick; 15 HP needs two 8-damage player
            // hits, the second leaving -1.
            agility = 2;
            hp = 15;
            name = "ДРЕВО";
            delay = 2000;                                                   //Задержка 2 секунды
            Sprite = new LSprite(X, Y, "Idle", LAEngine.LoadSprites("enemy\\Sprout\\idle", 4));
            Sprite.AddAnim("Hit", LAEngine.LoadSprites("enemy\\Sprout\\hit", 5), 160, false, () => Sprite.PlayAnim("Idle"));
            Sprite.AddAnim("Attack", LAEngine.LoadSprites("enemy\\Sprout\\attack", 6), 160, false, () => Sprite.PlayAnim("Idle"));
            // BattleEntity.Death has already taken the tree out of EnemyList, so this animation
            // plays while it gets no more actions.
            Sprite.AddAnim("Death", LAEngine.LoadSprites("enemy\\Sprout\\death", 8), 160, false, RemoveTreeAfterDeath);
            Sprite.PlayAnim("Idle");
        }
        /// <summary>
        /// Удаление древа после анимации смерти
        /// </summary>
        protected internal void RemoveTreeAfterDeath()
        {
            Destroy();
        }
    }
}
