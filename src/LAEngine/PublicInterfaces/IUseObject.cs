namespace LAEngine
{

    /// <summary>
    /// One interaction point becomes an enemy, level-exit or message point through its Create
    /// method; objType names it.
    /// </summary>
    public interface IUseObject
    {
        /// <summary>
        /// Создает точку влияния для боевого объекта IBattleEntity.
        /// </summary>
        /// <param name="ArrayEnemy">Список имен объектов IBattleEntity для формирования влияния на их результ применения точки(см. описание точки)</param>
        /// <param name="X">координаты точки</param>
        /// <param name="Y">координаты точки</param>
        void CreateEnemyPoint(string[] ArrayEnemy, int X, int Y);
        /// <summary>
        /// Уничтожить точку, отвязать её от игрового мира и освободить область мира.
        /// </summary>
        void Destroy();
        /// <summary>
        /// Создать точку для перехода на другой уровень
        /// </summary>
        /// <param name="levelName">Имя уровня , без указания главного графического файла считывания. 
        /// На данный момя используется графический формат. и расширение главного файла ".up" , поэтому в имени не должно быть разрешений</param>
        void CreateNextLevel(string levelName);
        /// <summary>
        /// Создать точку с текстом (как в играх Марио), текст будет считан из графического файла считывания точек, по параметру type
        /// </summary>
        /// <param name="messages">Сообщения, которые будут выведены, так же параметр type</param>
        void CreateMessage(string[] messages);
        /// <summary>
        /// Инициировать битву для персонажа Player, с объектами IBattleEntity, передав объект точки вместе с 
        /// параметрами врагов.
        /// </summary>
        void StartBattle();
        /// <summary>
        /// Перейти к следующему сообщению на точке исполнения сообщения
        /// </summary>
        /// <returns>Удалить ли точку</returns>
        bool NextMessage();
        /// <summary>
        /// Имя точки взаимодействия
        /// </summary>
        string objType
        {
            // Has a setter, so the point's name can change after creation.
            get; set;
        }
        /// <summary>
        /// Имя следующего уровня для точки перехода (Пусто если точка не ведет куда-либо)
        /// </summary>
        string NextLevelName
        {
            // No setter; CreateNextLevel is the only member here that takes a level name.
            get;
        }
        /// <summary>
        /// переключатель видимости графического объекта
        /// </summary>
        bool ePointVisible
        {
            // Write-only, so callers cannot read the current visibility back.
            set;
        }
    }
}
