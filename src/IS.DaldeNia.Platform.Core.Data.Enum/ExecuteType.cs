namespace IS.DaldeNia.Platform.Core.Data.Enum
{
    /// <summary>
    /// Вид сохранения объекта
    /// </summary>
    public enum ExecuteType
    {
        /// <summary>
        /// Добавление нового объекта из его формы
        /// </summary>
        Add,
        /// <summary>
        /// Добавление дочернего объекта в форме родителя
        /// </summary>
        AddItem,
        /// <summary>
        /// Редактирование сохранённого объекта из его формы
        /// </summary>
        Edit,
        /// <summary>
        /// Сохранение сохранённого объекта как он передан, включая признаки
        /// </summary>
        Save
    }
}
