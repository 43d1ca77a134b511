namespace LAEngine
{
    /// <summary>
    /// Position is read-only, so SetPos jumps to any cell, while MoveOn steps to a neighbouring
    /// cell by a direction string.
    /// </summary>
    public interface IPlayerWorld
    {
        /// <summary>
        /// Взять координаты на территории уровня
        /// </summary>
        int GetX
        {
            get;
        }
        /// <summary>
        /// Взять координаты на территории уровня
        /// </summary>
        int GetY
        {
            get;
        }
        /// <summary>
        /// Позволяет задать, надо ли запрещать игроку ходить и дейстовать (требуется, когда игрок открывает карту)
        /// </summary>
        bool isBlocked
        {
            // Settable from outside, so whoever blocks the player must also unblock it.
            get; set;
        }
        /// <summary>
        /// Уничтожить объект, то есть освободить его от привязки к игровому миру и очистить область мира, занимаемую объетом.
        /// </summary>
        void Destroy();
        /// <summary>
        /// Передвинуть объект в заданные координаты, изменяя положение графического объекта.
        /// </summary>
        /// <param name="x">координаты, куда передвигать</param>
        /// <param name="y">координаты, куда передвигать</param>
        void SetPos(int x, int y);
        /// <summary>
        /// передвинуть объект в координаты, находящиеся рядом, наверх,вниз,вправо, влево, анимиируя движение объекта
        /// </summary>
        /// <param name="x">координаты, от которых двигаться</param>
        /// <param name="y">координаты, от которых двигаться</param>
        /// <param name="dir">Направление движения - top,bottom,right,left</param>
        void MoveOn(int x, int y, string dir);
        /// <summary>
        /// Зарегистрировать объекта в игровом мире для обработки взамодействий
        /// </summary>
        void UseGrid();
    }
}
