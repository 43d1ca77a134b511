using System.Collections.Generic;
using System.Linq;
using PABCSystem;
using System;
using Timers;
using WPFObjects;
using System.Windows;
using System.Windows.Media;
using static PABCSystem.PABCSystem;

namespace LAEngine
{
    /// <summary>
    /// Использования объекта с клетки
    /// </summary>
    public class UseObject : IUseObject
    {
        /// <summary>
        /// Holds "EnemyPoint", "nextLevel" or "message", as set by the Create methods; CheckGridUse
        /// and UseGrid branch on it.
        /// </summary>
        internal string typeObject;
        /// <summary>
        /// Static: one dialog banner is shared by every message object.
        /// </summary>
        internal static PictureWPF dialogBanner;                         //Баннер диалога
        internal int messageNum, messageCount;                          //messageNum - индекс сообщения   |     messageCount - кол-во символов
        internal string levelName;                                      //Название уровня
        internal Timer messageTimer;                                    //Таймер для анимации сообщений
        internal string[] messages;                                     //Сообщение(я)
        internal string[] EnemyPoint;                                   //Враги для создания
        /// <summary>
        /// Static and shared by all objects: the cell coordinates of every battle point on the
        /// level, added by CreateEnemyPoint.
        /// </summary>
        internal static List<Point> enemyPoints; 
        internal LSprite ePointAnim;                                    //Анимкация указателя боя 

        static UseObject()
        {
            enemyPoints = new List<Point>();
        }
        /// <summary>
        /// Расчитывает относительный индекс ближайшей точки боя
        /// </summary>
        /// <returns>Дистанцию от игрока до ближайшей точки</returns>
        public static int CalculateEnemyPoint()
        {
            // 0 is returned when there are no points; 100 works as a cap, so a point 100 or more
            // cells away is never chosen.
            var distance = 0;                                               //Дистанция
            var min_distance = 100;                                         //Минимальная Дистанция
            var cpoint = new Point();                                       //Позиция ближайшего врага
            if (enemyPoints.Count <= 0) return distance;                    //Если список пуст
            for (var i = 0; i <= enemyPoints.Count - 1; i++) 
            { 
                // Euclidean distance in cells, rounded. Example: player (5,5), point (6,6) → √2 ≈
                // 1.41 → 1; point (7,5) → 2.
                distance = Round(Sqrt(Math.Pow(enemyPoints[i].X - LAGD.Player.GetX, 2) + Math.Pow(enemyPoints[i].Y - LAGD.Player.GetY, 2)));
                // Every marker is hidden first, so at most one is visible after the loop.
                LAGD.Grid[Floor(enemyPoints[i].Y)].NullBasedArray[Floor(enemyPoints[i].X)].GridObject.ePointVisible = false;
                if (distance < min_distance) 
                { 
                    min_distance = distance; 
                    cpoint = enemyPoints[i]; 
                } 
            }
            // Only the nearest point is shown, and only when its rounded distance is 0 or 1.
            if (min_distance < 2) LAGD.Grid[Floor(cpoint.Y)].NullBasedArray[Floor(cpoint.X)].GridObject.ePointVisible = true;
            Writeln(min_distance);
            return min_distance;
        }
        /// <summary>
        /// Очищает список поинтов
        /// </summary>
        public static void ClearEnemyPointsList()
        {
            // Must be called when a level is left, or points from the old level stay in the shared
            // list.
            if (enemyPoints != null) enemyPoints.Clear();
        }
        internal void SetVisible(bool t)
        {
            if (ePointAnim != null) ePointAnim.Visible = t;
        }
        /// <summary>
        /// Уничтожение сообщения
        /// </summary>
        public void Destroy()
        {
            if (messageTimer != null) messageTimer.Stop();                  //Если у сообщения был таймер, уничтожаем
            if (ePointAnim != null) ePointAnim.Destroy();
        }
        public void CreateEnemyPoint(string[] ArrayEnemy, int X, int Y)
        {
            typeObject = "EnemyPoint";
            EnemyPoint = ArrayEnemy;
            // The marker is created hidden; CalculateEnemyPoint makes it visible when the player
            // comes near.
            ePointAnim = new LSprite(X, Y, "idle", LAEngine.LoadSprites("blue_fire", 8));
            Point p = new Point();                                          //Что бы не просчитывать
            // Pixel position is 48 px per cell, 24 px lower. Example: cell (4,2) → (192,120).
            p.X = X * 48; p.Y = Y * 48 + 24;                                //каждый раз, просчитываем только 1 
            ePointAnim.Pos = p;                                             //раз, для экономии ресурсов
            ePointAnim.Visible = false;
            ePointAnim.PlayAnim("idle");
            // The list keeps cell coordinates, and CalculateEnemyPoint indexes LAGD.Grid with
            // them.
            p.X = X; p.Y = Y;                                               //Приводим Point в первоначальный вид
            enemyPoints.Add(p);                                             //Добавляем в список Point
        }
        /// <summary>
        /// Начало боя на точке боя
        /// </summary>
        public void StartBattle()
        {
            // A fresh list each battle, so enemies from the previous battle are not carried over.
            BattleProcessor.EnemyList = new List<IBattleEntity>();                      //Обновляем лист противников
            
            for (var i = 0; i <= EnemyPoint.Length - 1; i++)
            {
                // There are five fixed screen slots; enemies beyond the fifth get no slot and are
                // not created.
                switch (i + 1)
                {
                    case 1: 
                        CreateEnemy(i, 13, 5);
                        break;
                    case 2:
                        CreateEnemy(i, 16, 3);
                        break;
                    case 3:
                        CreateEnemy(i, 10, 3);
                        break;
                    case 4:
                        CreateEnemy(i, 7, 5);
                        break;
                    case 5:
                        CreateEnemy(i, 19, 5);
                        break;
                }
            }
        }
        public void CreateEnemy(int Index, int X, int Y)
        {
            BattleEntity r = null;
            // Names are compared exactly and are case-sensitive.
            if (EnemyPoint[Index] == "Skeleton") r = new SkeletonEnemy(X, Y);                    //Создаём скелета если название врага == "Skeleton"
            else if (EnemyPoint[Index] == "TreeEnemy") r = new TreeEnemy(X, Y);                  //Если название "TreeEnemy", то создаём дерево!
            else if (EnemyPoint[Index] == "Golem") r = new GolemEnemy(X, Y);                  //Если название "Golem", то создаём голема!
            BattleProcessor.EnemyList.Add(r);
        }
        /// <summary>
        /// Создание перехода на другой уровень
        /// </summary>
        /// <param name="levelName"></param>
        public void CreateNextLevel(string levelName)
        {
            typeObject = "nextLevel";
            this.levelName = levelName;
        }
        /// <summary>
        /// Создание обьекта сообщения
        /// </summary>
        /// <param name="messages">Текст сообщения</param>
        public void CreateMessage(string[] messages)
        {
            typeObject = "message";
            this.messages = messages;
            // Created only once, on the graphics thread through Redraw; later message objects
            // reuse it.
            if (dialogBanner == null) WPFObjects.WPFObjects.Redraw(() =>                                                            //Перерисовывает графику <THREAD>
            {
                dialogBanner = new PictureWPF(0, 640, "img\\ui\\rect_game_big.png");                                                //Создаем банер диалога
                dialogBanner.FontSize = 24;                                                                                         //Размер шрифта
                dialogBanner.FontColor = Colors.Yellow;                                                                             //Цвет шрифта
                dialogBanner.Visible = false;                                                                                       //Он невиден
            });
        }
        /// <summary>
        /// Следующее сообщение без анимации
        /// </summary>
        /// <returns>True, если сообщение еще есть</returns>
        public bool NextMessage()
        {
            bool ok = false;
            // A press while the text is still typing completes it at once and returns false.
            if (messageTimer != null && messageTimer.Enabled)                                   //Если анимация печатает цифры, и таймер счета включен
            {
                messageTimer.Stop();                                                            //Останавливаем таймер
                dialogBanner.Text = messages[messageNum];                                       //И текст ставим полностью
            }
            else
            {
                // The first press shows the banner at message 0; later presses advance by one.
                if (dialogBanner.Visible) messageNum++;                                         //Если баннер виден, добавляем к индексу 1
                else { messageNum = 0; dialogBanner.Visible = true; }                           //Иначе делаем видимым, и индекс 0

                // One press past the last message hides the banner and resets it to message 0.
                if (messageNum == messages.Length)                                              //Если индекс равен сообщениям в массиве
                {
                    dialogBanner.Visible = false;                                               //Делаем невидимым банер диалога
                    messageNum = 0;                                                             //Обнуляем индекс
                    ok = false;                                                                 //Не даем продолжать чтолибо
                }
                else
                {
                    messageCount = 1;                                                           //Обнуляем значение кол-ва
                    dialogBanner.Text = "";                                                     //Очищаем текст баннера
                    // Types one character per 16 ms tick; messageCount is 1-based. Example: "Hi" →
                    // "H", then "Hi", and the timer stops.
                    messageTimer = new Timer(16, () =>                                                                   //Включаем таймер анимации
                    {
                        dialogBanner.Text += messages[messageNum][messageCount - 1];              //Добавляем к тексту цифра-сообщение
                        if (messageCount == messages[messageNum].Length)                          //Если код-во = длине сообщения в цифре
                            messageTimer.Stop();                                                  //То конец анимации представления сообщения, C'mon и т.д
                        messageCount++;                                                           //Увеличиваем кол-во на 1
                    });
                    messageTimer.Start();                                                         //Запускаем таймер
                    // true tells UseGrid that a message is on screen, so MoveOn ignores movement.
                    ok = true;
                }
            }
            return ok;
        }
                                                                                            
        /// <summary>
        /// Тип объекта
        /// </summary>
        public string objType
        {
            get
            {
                return typeObject;
            }
            set
            {
                typeObject = value;
            }
        }
        /// <summary>
        /// Название перехода на другой уровень
        /// </summary>
        public string NextLevelName => levelName;
        /// <summary>
        /// Видимость индикатора битвы
        /// </summary>
        public bool ePointVisible
        {
            // Write-only; it sets the visibility of the battle marker and does nothing when no
            // marker exists.
            set
            {
                this.SetVisible(value);
            }
        }
    }
}
