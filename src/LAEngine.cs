using System.Linq;
using System.Windows.Media;
using GraphWPF;
using Newtonsoft.Json.Linq;
using WPFObjects;

namespace LAEngine
{
    public delegate void ClickCallback();
    public delegate void StartCombatCallback();
    public delegate void AnimationCallback();
    public delegate void AnimationEndHandler();

    /// <summary>
    /// Общие функции движка: уровни, бой, меню
    /// </summary>
    public static class LAEngine
    {
        /// <summary>
        /// Применяет к объекту шрифт игры
        /// </summary>
        /// <returns>Тот же объект</returns>
        public static ObjectWPF ApplyFontSettings(ObjectWPF o)
        {
            o.FontName = "GranaPadano";
            o.FontColor = Colors.Yellow;
            o.FontSize = 32;
            o.TextAlignment = Alignment.Center;
            return o;
        }
        /// <summary>
        /// Лежит ли точка (x, y) в прямоугольнике объекта
        /// </summary>
        public static bool PtInside(double x, double y, ObjectWPF o)
        {
            var p = o.LeftTop;
            return x >= p.X && x <= p.X + o.Width && y >= p.Y && y <= p.Y + o.Height;
        }
        /// <summary>
        /// Заменяет картинку новой из файла fname на том же месте
        /// </summary>
        public static void ChangePicture(ref PictureWPF p, string fname)
        {
            var n = new PictureWPF(p.LeftTop, fname);
            p.Destroy();
            p = n;
        }
        /// <summary>
        /// Один кадр: img/name.png
        /// </summary>
        public static string[] LoadSprite(string name)
        {
            return new[] { "img/" + name + ".png" };
        }
        /// <summary>
        /// Кадры img/name1.png ... img/name{count}.png
        /// </summary>
        public static string[] LoadSprites(string name, int count)
        {
            return Enumerable.Range(1, count).Select(i => "img/" + name + i + ".png").ToArray();
        }
        /// <summary>
        /// Закрывает текущий уровень и загружает уровень name из data/levels.json
        /// </summary>
        public static void ChangeLevel(string name)
        {
            CloseLevel();
            LAGD.LevelPic = new PictureWPF(0, 0, "img\\levels\\" + name + ".png");
            LAGD.LevelPic.ToBack();
            int sx = 0, sy = 0;                                                     //Точка появления игрока
            foreach (JObject e in new LALoader("data/levels.json").GetValue<JArray>("$." + name))
            {
                int x = (int)e["x"], y = (int)e["y"];
                ref levelGridRecord cell = ref LAGD.Grid[y].NullBasedArray[x];
                var obj = new UseObject();
                switch ((string)e["type"])
                {
                    case "Wall":
                        cell.CantGet = true;
                        break;
                    case "Message":                                                 //Табличка: стоит на пути, читается кнопкой E
                        cell.CantGet = true;
                        cell.CanUse = true;
                        obj.CreateMessage(e["messages"].ToObject<string[]>());
                        cell.GridObject = obj;
                        break;
                    case "NextLevel":                                               //Переход: игрок встаёт на него и жмёт E
                        cell.CanUse = true;
                        obj.CreateNextLevel((string)e["level"]);
                        cell.GridObject = obj;
                        break;
                    case "EnemyPoint":
                        obj.CreateEnemyPoint(e["enemies"].ToObject<string[]>(), x, y);
                        cell.GridObject = obj;
                        break;
                    case "Spawn":
                        sx = x; sy = y;
                        break;
                }
            }
            if (LAGD.Player == null) LAGD.Player = new PlayerWorld(sx, sy);
            else LAGD.Player.SetPos(sx, sy);
        }
        /// <summary>
        /// Закрывает текущий уровень: картинку, объекты клеток и точки боя
        /// </summary>
        public static void CloseLevel()
        {
            if (LAGD.LevelPic == null) return;
            LAGD.LevelPic.Destroy();
            LAGD.LevelPic = null;
            for (int y = levelGridArr.LowerIndex; y <= levelGridArr.UpperIndex; y++)
                foreach (levelGridRecord cell in LAGD.Grid[y])
                    if (cell.GridObject != null && cell.GridObject.objType != "") cell.GridObject.Destroy();   //Пустой тип - точка боя уже уничтожена
            UseObject.ClearEnemyPointsList();
            LAGD.Grid = new levelGridArr();
        }
        /// <summary>
        /// Поле боя: игрок встал на точку боя
        /// </summary>
        public static void CombatField()
        {
            LAGD.Player.isBlocked = true;
            LAGD.CombatPic = new PictureWPF(0, 0, "img\\combat_field.png");
            LAGD.Grid[LAGD.Player.GetY].NullBasedArray[LAGD.Player.GetX].GridObject.StartBattle();     //Создаёт врагов точки
            BattleProcessor.PlayerBattle = new BattlePlayer();
            BattleProcessor.StartBattle();
        }
        /// <summary>
        /// Главное меню: кнопка новой игры
        /// </summary>
        public static void DrawMainMenu()
        {
            var b = new LAButton(503, 354, "rect_button_battle.png", "rect_button_battle_click.png");
            b.Text = "НОВАЯ ИГРА";
            b.OnClick += () =>
            {
                b.Destroy();
                LAGD.backgroundPic.Visible = false;
                ChangeLevel("Level_0");
            };
        }
    }
}
