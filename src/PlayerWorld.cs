using WPFObjects;
using System.Windows;
using System.Windows.Media;
using Timers;
using GraphWPF;
using PABCSystem;
using System.Runtime.CompilerServices;

namespace LAEngine
{
    /// <summary>
    /// Координаты игрока в мире
    /// </summary>
    public struct GridPoint
    {
        /// <summary>
        /// Cell coordinates, not pixels: each cell is 48 px.
        /// </summary>
        public int x;
        public int y;
        /// <summary>
        /// Проверяет равенство структуры
        /// </summary>
        public static bool operator ==(GridPoint a, GridPoint b)
        {
            if (a.x != b.x) return false;
            if (a.y != b.y) return false;
            return true;
        }
        /// <summary>
        /// Проверяет неравенства структуры
        /// </summary>
        public static bool operator !=(GridPoint a, GridPoint b)
        {
            if (a.x != b.x) return true;
            if (a.y != b.y) return true;
            return false;
        }
    }

    /// <summary>
    /// Игрок в мире
    /// </summary>
    public class PlayerWorld : IPlayerWorld
    {
        internal RectangleWPF point;
        internal PictureWPF useRect;
        public GridPoint position;
        public LSprite sprite;
        public Timer moveTimer;             //Таймер для анимации
        public Timer updateSprite;             //Таймер для анимации
        public string dir;                      //Направление взгляда игрока
        public bool isUsing;                    //Использование сообщения какого-либо объекта
        public bool blocked;                    //Заблокирован

        public void Blocking(bool blocked)
        {
            // While blocked, the world sprite is hidden; unblocking always resets it to face down.
            this.blocked = blocked;
            sprite.Visible = !blocked;
            if (!blocked) sprite.PlayAnim("rotatedown");
            // The battle marker on the player's cell is hidden both when blocking and when
            // unblocking.
            if ((LAGD.Grid[this.GetY].NullBasedArray[this.GetX].GridObject != null) && (LAGD.Grid[this.GetY].NullBasedArray[this.GetX].GridObject.objType == "EnemyPoint")) LAGD.Grid[this.GetY].NullBasedArray[this.GetX].GridObject.ePointVisible = false;
        }
        /// <summary>
        /// Проверка и запуск <Use> кнопки (обычно это E)
        /// </summary>
        public void CheckGridUse()
        {
            // An empty or unknown dir leaves both offsets 0, so the player's own cell is checked.
            int _x = 0;                                                             //Значение по X
            int _y = 0;                                                             //Значение по Y

            if (dir == "left") _x = -1;                                             //Если взгляд на лево, добовляем -1 по X (ЗАПАДНОЕ НАПРАВЛЕНИЕ)
            else if (dir == "right") _x = 1;                                        //При взгляде на право, добавляем 1 по X  (ВОСТОЧНОЕ НАПРАВЛЕНИЕ)
            else if (dir == "up") _y = -1;                                          //При взгляде на верх, добавляем -1 по Y   (СЕВЕРНОЕ НАПРАВЛЕНИЕ)
            else if (dir == "down") _y = 1;                                         //При взгляде на вниз, добавляем 1 по Y   (ЮЖНОЕ НАПРАВЛЕНИЕ)

            // The grid spans x 0..26 and y 0..15. Facing outside it falls back to the current
            // cell's CanUse.
            if (this.GetX + _x < 0 || this.GetX + _x > 26 || this.GetY + _y < 0 || this.GetY + _y > 15)  //Если координаты х+_х меньше 0 и больше 26, а у+_у меньше 0 и больше 15 (В рамках)
            {
                useRect.Visible = LAGD.Grid[this.GetY].NullBasedArray[this.GetX].CanUse;                    //Установка видимости кнопки Use
                return;                                                                                 //Если координаты за рамками, тогда пропускаем код изза возможной ошибки
            }
            // Facing a level exit returns early. The prompt keeps its previous visibility, and the
            // battle-point check is skipped.
            if ((LAGD.Grid[this.GetY + _y].NullBasedArray[this.GetX + _x].GridObject != null) && (LAGD.Grid[this.GetY + _y].NullBasedArray[this.GetX + _x].GridObject.objType == "nextLevel")) return;   //Если это обьект переход на уровень, пропускаем
            useRect.Visible = LAGD.Grid[this.GetY + _y].NullBasedArray[this.GetX + _x].CanUse;              //Установка видимости кнопки Use
            // Also toggles the battle markers so that only the nearest one within 1 cell shows.
            UseObject.CalculateEnemyPoint();                            //Проверка расстояния до точек битв
            // The battle trigger looks at the cell LAGD.Player stands on, not the faced one.
            IUseObject Obj = LAGD.Grid[LAGD.Player.GetY].NullBasedArray[LAGD.Player.GetX].GridObject;
            if ((Obj != null) && (Obj.objType == "EnemyPoint")) LAEngine.CombatField();
        }
        internal int ReadX()
        {
            return position.x;
        }
        internal int ReadY()
        {
            return position.y;
        }
        public PlayerWorld(int x, int y)
        {
            if (string.IsNullOrEmpty(dir)) dir = "";
            position.x = x;                                                 //Координаты игрока по Х картах
            position.y = y;                                                 //Координаты игрока по У картах
            // The hidden 4×4 rectangle is the animated anchor; sprite and prompt follow its pixel
            // position. Example: cell (3,2) → (144,96).
            point = new RectangleWPF(x * 48, y * 48, 4, 4, Colors.Black);       //Создание прямоугольника игрока в мире
            point.Visible = false;                                          //Сделать его невидимым
            useRect = new PictureWPF(x * 48 + 12, y * 48, "img\\ui\\rect_small.png");
            useRect.TextAlignment = Alignment.Center;                       //Прямоугольник использования в заднем плане
            useRect.FontColor = Colors.Yellow;
            useRect.FontSize = 18;
            useRect.FontName = "GranaPadano";
            useRect.Text = "E";
            useRect.Visible = false;
            // The cell coordinates given here are replaced by the update timer on its first tick.
            sprite = new LSprite(x, y, "idledown", LAEngine.LoadSprite("player/down2"), 160, false);//Колода со спрайтами игрока на передний план
            sprite.AddAnim("rotateleft", LAEngine.LoadSprite("player/left4"), 100, false);
            sprite.AddAnim("rotateright", LAEngine.LoadSprite("player/right4"), 100, false);
            sprite.AddAnim("rotateup", LAEngine.LoadSprite("player/up2"), 100, false);
            sprite.AddAnim("rotatedown", LAEngine.LoadSprite("player/down2"), 100, false);
            sprite.AddAnim("walkleft", LAEngine.LoadSprites("player/left", 4), 160, false);
            sprite.AddAnim("walkright", LAEngine.LoadSprites("player/right", 4), 160, false);
            sprite.AddAnim("walkup", LAEngine.LoadSprites("player/up", 4), 160, false);
            sprite.AddAnim("walkdown", LAEngine.LoadSprites("player/down", 4), 160, false);
            sprite.PlayAnim("idledown");
            // Every 10 ms the sprite is moved 12 px below the anchor, and the E prompt is placed
            // 12 px right of it and one cell (48 px) above.
            updateSprite = new Timer(10, () => 
            {
                Point y1 = point.LeftTop;
                y1.Y += 12;
                sprite.Pos = y1;                            //Потоковое решение
                useRect.MoveTo(point.LeftTop.X + 12, point.LeftTop.Y - 48);
            });
            updateSprite.Start();
        }
        /// <summary>
        /// Установка позиции игрока без анимации
        /// </summary>
        /// <param name="x">Координаты по оси X</param>
        /// <param name="y">Координаты по оси Y</param>
        public void SetPos(int x, int y)
        {
            position.x = x;                                                 //Ставим координаты по Х
            position.y = y;                                                 //Ставим координаты по У
            // A duration of 0 jumps without animation.
            point.AnimMoveTo(x * 48, y * 48, 0);                            //Переносим прямоугольничек
            sprite.PlayAnim("idledown");                                    //Анимацию на стоячую
            this.CheckGridUse();                                            //Проверяем использования клетки
        }
        /// <summary>
        /// Двигает на столбик x и на строчку y по направление
        /// </summary>
        /// <param name="x">Столбик с плюсиком или минусиком</param>
        /// <param name="y">Строчка с плюсиком или минусиком</param>
        /// <param name="dir">Направление: left, right, up, down</param>
        public void MoveOn(int x, int y, string dir)
        {
            if (this.isUsing) return;       //Если используем сообщение, отключаем все движения
            // dir is stored even when the move below is rejected, so the facing used by UseGrid
            // changes on every key press.
            this.dir = dir;                 //Устанавливаем направление игрока
            // A new step is refused until the 640 ms step timer has stopped.
            if (moveTimer != null && moveTimer.Enabled) return;   //Запрет на движение при нажатии, если он еще не дошел до конца
            // Out of range or blocked by CantGet: the player only turns to face that way.
            if (this.GetX + x < 0 || this.GetX + x > 26 || this.GetY + y < 0 || this.GetY + y > 15 || LAGD.Grid[this.GetY + y].NullBasedArray[this.GetX + x].CantGet)    //Если у + у меньше 0 и у + у больше 15 
            {//Если за переделами диапазонов x:[0;26] y:[0;15] || Стена
                sprite.PlayAnim("rotate" + dir);                        //Поварачиваем игрока в данном направлении
            }
            else                                                        //Иначе: Передвигаем спрайт и начинаем анимацию ходьбы
            {
                sprite.PlayAnim("walk" + dir);                          //Анимация передвижения
                // position is updated at once, so GetX and GetY report the destination while the
                // sprite is still moving.
                position.x += x;                                        //Переносим позицию по Х
                position.y += y;                                        //Переносим позицию по У
                // 0.64 s matches the 640 ms moveTimer, so the next step is accepted when the
                // animation ends.
                point.AnimMoveTo(this.GetX * 48, this.GetY * 48, 0.64); //Двигаем у игрока прямоугольник
                moveTimer = new Timer(640, () => 
                {
                    moveTimer.Stop();
                });                   //Таймер,который ставит в стоячее положение
                moveTimer.Start();
            }                                                                  
            // Runs after both turning and walking, so the E prompt always reflects the new facing.
            this.CheckGridUse();
        }
        /// <summary>
        /// Использует обьект сообщения
        /// </summary>
        public void UseGrid()
        {
            int _x = 0;         //Значение по X
            int _y = 0;         //Значение по Y

            if (dir == "left") _x = -1;                                             //Если взгляд на лево, добовляем -1 по X (ЗАПАДНОЕ НАПРАВЛЕНИЕ)
            else if (dir == "right") _x = 1;                                        //При взгляде на право, добавляем 1 по X  (ВОСТОЧНОЕ НАПРАВЛЕНИЕ)
            else if (dir == "up") _y = -1;                                          //При взгляде на верх, добавляем -1 по Y   (СЕВЕРНОЕ НАПРАВЛЕНИЕ)
            else if (dir == "down") _y = 1;                                         //При взгляде на вниз, добавляем 1 по Y   (ЮЖНОЕ НАПРАВЛЕНИЕ)
            // Standing on a level exit changes the level whatever the facing.
            IUseObject obj = LAGD.Grid[this.GetY].NullBasedArray[this.GetX].GridObject;                    //Объект, который лежит на текущей позиции
            if (obj != null && obj.objType == "nextLevel")                                //Если есть объект и он переход на уровень
            {
                LAEngine.ChangeLevel(obj.NextLevelName);                                       //Меняем текущий уровень на этой переходной точки
                return;                                                                     //Пропускаем код
            }
            if (this.GetX + _x < 0 || this.GetX + _x > 26 || this.GetY + _y < 0 || this.GetY + _y > 15) return;     //Если координаты х+_х меньше 0 и больше 26, а у+_у меньше 0 и больше 15
            if (!LAGD.Grid[this.GetY + _y].NullBasedArray[this.GetX + _x].CanUse) return;                           //Если Нельзя использовать объект - выходим
            IUseObject o = LAGD.Grid[this.GetY + _y].NullBasedArray[this.GetX + _x].GridObject;
            // Only message objects react. isUsing takes the return value, and MoveOn reads it.
            if (o.objType == "message") isUsing = o.NextMessage();                          //Если это объект сообщение, то следующее сообщение и записываем в isUsing
        }
        /// <summary>
        /// Уничтожение игрока
        /// </summary>
        public void Destroy()
        {
            // moveTimer is null until the first successful step.
            if (this.moveTimer != null) this.moveTimer.Stop();
            this.updateSprite.Stop();
            this.point.Destroy();
            this.useRect.Destroy();
            this.sprite.Destroy();
        }
        /// <summary>
        /// Получение позиции X
        /// </summary>
        public int GetX
        {
            get
            {
                return ReadX();
            }
        }
        /// <summary>
        /// Получение позиции Y
        /// </summary>
        public int GetY
        {
            get
            {
                return ReadY();
            }
        }
        /// <summary>
        /// Заблокирован ли игрок
        /// </summary>
        public bool isBlocked 
        {
            get
            {
                return blocked;
            }
            set
            {
                this.Blocking(value);           
            } 
        }
    }
}
