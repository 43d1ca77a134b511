/*
 * Skeleton enemy with the fastest but weakest stats, and a sprite with Idle, Hit, Attack and Death
 * animations. Death's completion callback removes the sprite and the selection marker through
 * BattleEntity.Destroy.
 */
using WPFObjects;

namespace LAEngine
{
    /// <summary>
    /// Враг скелет
    /// </summary>
    public class SkeletonEnemy : BattleEntity
    {
        public SkeletonEnemy(int X, int Y)
        {
            attackDmg = 2;                                                  //Статистика скелета
            // Agility 4 charges to 4, 8, then 12, so it attacks on the third tick and keeps 2
            // points; its 10 HP falls to two 8-damage player hits.
            agility = 4;
            hp = 10;
            name = "СКЕЛЕТОН";
            delay = 2000;                                                   //Задержка 2 секунды
            Sprite = new LSprite(X, Y, "Idle", LAEngine.LoadSprites("enemy\\Skeleton_Seeker\\idle", 6));
            Sprite.AddAnim("Hit", LAEngine.LoadSprites("enemy\\Skeleton_Seeker\\hit", 4), 160, false, () => Sprite.PlayAnim("Idle"));
            Sprite.AddAnim("Attack", LAEngine.LoadSprites("enemy\\Skeleton_Seeker\\attack", 10), 160, false, () => Sprite.PlayAnim("Idle"));
            Sprite.AddAnim("Death", LAEngine.LoadSprites("enemy\\Skeleton_Seeker\\death", 5), 160, false, RemoveSkeletonAfterDeath);
            Sprite.PlayAnim("Idle");
        }
        /// <summary>
        /// Удаление скелета после анимации смерти
        /// </summary>
        protected internal void RemoveSkeletonAfterDeath()
        {
            Destroy();
        }
    }
}
