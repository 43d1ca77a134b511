namespace LAEngine
{
    /// <summary>
    /// Both sides of a fight share this type, since Attack takes another IBattleEntity. Damage,
    /// Death and Destroy are separate members, so how damage leads to death is up to each
    /// implementation.
    /// </summary>
    public interface IBattleEntity
    {
        /// <summary>
        /// Уничтожить объект, то есть освободить от привязки к игровому миру и разметить область мира свободной. 
        /// </summary>
        void Destroy();
        /// <summary>
        /// Вызвавается при смерти объекта.
        /// </summary>
        void Death();
        /// <summary>
        /// Дать урон
        /// </summary>
        /// <param name="Dmg">Урон</param>
        void Damage(int Dmg);
        /// <summary>
        /// Булевое значение,отражающее возможность совершать атаку в данный момент
        /// </summary>
        bool ThisLock
        {
            // Has a setter, so code outside the entity can lock or unlock its attacks.
            get; set;
        }
        /// <summary>
        /// Имя
        /// </summary>
        string Pname
        {
            get; set;
        }
        /// <summary>
        /// Объект ресуинка
        /// </summary>
        WPFObjects.PictureWPF SelectionPicture
        {
            get; set;
        }
        /// <summary>
        /// Текущее число очков жизни
        /// </summary>
        int GetHP
        {
            // Read-only here; the only member that changes health is Damage.
            get;
        }
        /// <summary>
        /// Максимальный урон , наносимый джобъектом
        /// </summary>
        int GetDamage
        {
            get;
        }
        /// <summary>
        /// Максмальное число очков жизни , которое может иметь объект
        /// </summary>
        int GetMaxHP
        {
            get;
        }
        /// <summary>
        /// Делэй между вызывами метода Act вразрыве одного боевого цикла
        /// </summary>
        int GetDelay
        {
            get;
        }
        /// <summary>
        /// Добавить действие, (движение или атака)
        /// </summary>
        /// <returns> true - действие успешно добавлено, false - добавление действия прошло неуспешно</returns>
        bool AddAction();
        /// <summary>
        /// Совершить действие - атаку другого боевого объекта LAEngine.IBattleEntity
        /// </summary>
        /// <param name="E">Боевой объект для атаки</param>
        void Attack(IBattleEntity E);
    }
}
