/*
 * Boss enemy with the highest attack and HP of the three enemy types. Its sprite falls back to
 * Idle after the Hit and Attack animations, while the Death animation ends by removing the golem.
 */
using WPFObjects;

namespace LAEngine
{
    /// <summary>
    /// Враг голем (босс)
    /// </summary>
    public class GolemEnemy : BattleEntity
    {
        public GolemEnemy(int X, int Y)
        {
            attackDmg = 10;                                                 //Статистика голема
            // Agility 1 means ten 250 ms combat ticks, or 2.5 seconds, between attacks; its 10
            // damage takes the 20 HP player to 0 in two hits.
            agility = 1;
            hp = 30;
            name = "ГОЛЕМ <БОСС>";
            delay = 2000;                                                   //Задержка 2 секунды
            Sprite = new LSprite(X, Y, "Idle", LAEngine.LoadSprites("enemy\\Golem\\idle", 6));
            Sprite.AddAnim("Hit", LAEngine.LoadSprites("enemy\\Golem\\hit", 4), 160, false, () => Sprite.PlayAnim("Idle"));
            Sprite.AddAnim("Attack", LAEngine.LoadSprites("enemy\\Golem\\attack", 8), 160, false, () => Sprite.PlayAnim("Idle"));
            Sprite.AddAnim("Death", LAEngine.LoadSprites("enemy\\Golem\\death", 10), 160, false, RemoveGolemAfterDeath);
            Sprite.PlayAnim("Idle");
        }
        /// <summary>
        /// Удаление голема после анимации смерти
        /// </summary>
        protected internal void RemoveGolemAfterDeath()
        {
            Destroy();
        }
    }
}
