namespace LAEngine
{
    /// <summary>
    /// Расширение объекта картинки. Имеет функционал скрывания картинки без потери координат и отображения картинки 
    /// с плавным выцветанием и опциональным сообщением. Используется в основном по инструкции.
    /// </summary>
    public interface ITransitionPic
    {
        /// <summary>
        /// Показать и спрятать объект
        /// </summary>
        void Show(StartCombatCallback p=null, int delay = -1);
        /// <summary>
        /// Показать объект с сообщением
        /// </summary>
        void Show(string message, int delay = -1, StartCombatCallback p=null);
        /// <summary>
        /// Скрыть объект
        /// </summary>
        void Hide();
        /// <summary>
        /// Получить переключатель , можно ли скрывать объект.
        /// <para>false возвращается когда картинка показана без сообщения, то есть когда её скрывать нельзя</para>
        /// </summary>
        bool CanHide
        {
            // Check this before calling Hide, because a picture shown without a message stays on
            // screen.
            get;
        }
        /// <summary>
        /// Устанавливает слой переднего плана для плавана неба и бэкграунда
        /// </summary>
        void ToFront();
    }
}
