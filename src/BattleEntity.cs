using PABCSystem;
using System.Collections.Generic;
using WPFObjects;


namespace LAEngine
{
    /// <summary>
    /// Энтити объект в сражении
    /// </summary>
    public class BattleEntity : IBattleEntity
    {
        /// <summary>
        /// Stats live in fields so derived constructors can set them directly; max_hp is set only
        /// by BattlePlayer.
        /// </summary>
        internal string name;
        internal int hp, max_hp, attackDmg, agility, actionPoint, delay;    //Статистикс
        internal LSprite Sprite;                                            //Визуал
        internal bool LockThis;                                             //Заблокирован ли
        internal PictureWPF SelectionPic;                                   //Кружочек указателя

        public BattleEntity()
        {
            // Field initialisers have not assigned name at this point, so this always sets an
            // empty string; derived constructors overwrite it afterwards.
            if (string.IsNullOrEmpty(name)) name = "";
            // Every entity, the player included, subscribes to the global mouse event, so each
            // click reaches all live entities. Only the one whose sprite contains the point
            // reacts.
            WPFObjects.WPFObjects.OnMouseDown += HandleClick;               //Подключаем событие клика
        }
        /// <summary>
        /// Событие клика
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="mousebutton"></param>
        internal void HandleClick(double x, double y, int mousebutton)
        {
            // BattlePlayer never sets Sprite, so the null check means the player can never select
            // itself. ThisLock stops a second click on the current target from stacking another
            // selection circle.
            if (Sprite != null && mousebutton == 1 && Sprite.PtInside(x, y) && !ThisLock)       //Если мы в прямоугольнике объекта, левая кнопка мыши и не заблокирован
            {
                // Only one target is selected at a time: the previous one loses its circle and its
                // lock before this one takes both.
                if (BattleProcessor.SLEnemy != null)                                                      //Если какой либо другой был выбран ранее
                {
                    BattleProcessor.SLEnemy.SelectionPicture.Destroy();                                   //Уничтожаем указатель у него
                    BattleProcessor.SLEnemy.ThisLock = false;                                             //И у него может быть еще раз выбран
                }
                // The circle is placed 65 px left of and 15 px below the sprite position.
                SelectionPic = new PictureWPF(Sprite.Pos.X - 65, Sprite.Pos.Y + 15, "img\\enemy\\circle.png");   //Создаем точку указателя
                ThisLock = true;                                                                        //Блокируем
                BattleProcessor.SLEnemy = this;                                                           //Добовляем как выбранный ранее
            }
        }
        /// <summary>
        /// Добовление действия к атаке
        /// </summary>
        public bool AddAction()     //True если могу атаковать
        {
            // Agility builds up once per combat tick, and one action costs 10 points with the
            // remainder kept. Agility 4 gives 4, 8, then 12 → 2 (acts), then 6, then 10 → 0
            // (acts). Agility 5 acts every second tick.
            actionPoint += agility;                             //Агилити добавляется к наборке атаки
            // Only one action is granted per call, whatever the surplus.
            if (actionPoint >= 10)                              //Когда оно больше 10, переносим значения на 10
            {
                actionPoint -= 10;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Уничтожение объекта
        /// </summary>
        public void Destroy()
        {
            if (Sprite != null) this.Sprite.Destroy();                                                  //Уничтожение спрайта
            // A null Sprite makes HandleClick ignore this entity from now on.
            Sprite = null;
            if (SelectionPic != null) SelectionPic.Destroy();                                           //Уничтожение указателя
        }
        /// <summary>
        /// Смерть юнита
        /// </summary>
        public virtual void Death()
        {
            // Removing the enemy before its death animation lets the combat timer see an empty
            // list and declare a win. The sprite stays until the death animation's callback
            // destroys it.
            BattleProcessor.EnemyList.Remove(this);
            // A dying enemy can no longer be clicked or selected.
            WPFObjects.WPFObjects.OnMouseDown -= HandleClick;               //Отключение событий
            Sprite.PlayAnim("Death");                                                                   //Включение анимации смерти
        }
        /// <summary>
        /// Урон юнита
        /// </summary>
        /// <param name="Dmg">Кол-во урона</param>
        public virtual void Damage(int Dmg)
        {
            // hp can go below zero here; Death is called for any value at or under 0.
            hp -= Dmg;                                                                    //Приминяем ущерб
            if (hp <= 0) Death();                                                         //Если ХП 0 вызываем смерть
            else Sprite.PlayAnim("Hit");                                                  //Иначе включаем анимацию ранения
        }
        /// <summary>
        /// Атакует врага
        /// </summary>
        /// <param name="E">Враг</param>
        public virtual void Attack(IBattleEntity E)
        {
            // Targets at 0 hp or less are skipped, so a dead target takes no further damage.
            if (E == null || E.GetHP <= 0) return;
            E.Damage(attackDmg);                                                                //Враг получает урон
            Sprite.PlayAnim("Attack");                                                          //Включается анимация атаки
        }
        /// <summary>
        /// Задержка
        /// </summary>
        public int GetDelay => delay;
        /// <summary>
        /// Участок ХП
        /// </summary>
        public int GetHP => hp;
        /// <summary>
        /// Максимальное ХП
        /// </summary>
        public int GetMaxHP => max_hp;
        /// <summary>
        /// Урон атаки
        /// </summary>
        public int GetDamage => attackDmg;
        /// <summary>
        /// Имя объекта
        /// </summary>
        public string Pname
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// Заблокирован объект
        /// </summary>
        public bool ThisLock
        {
            get
            {
                return LockThis;
            }
            set
            {
                LockThis = value;
            }
        }
        /// <summary>
        /// Указатель
        /// </summary>
        public PictureWPF SelectionPicture
        {
            get
            {
                return SelectionPic;
            }
            set
            {
                SelectionPic = value;
            }
        }
    }
}
