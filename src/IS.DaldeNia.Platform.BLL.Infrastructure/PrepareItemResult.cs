using System.Collections.Generic;

namespace IS.DaldeNia.Platform.BLL.Infrastructure
{
    /// <summary>
    /// Результат подготовки объекта к сохранению
    /// </summary>
    public class PrepareItemResult<T>
    {
        public T Item { get; set; }

        public List<string> Errors { get; } = new List<string>();

        /// <summary>
        /// Подготовка успешна, пока нет ошибок
        /// </summary>
        public bool IsSuccessPrepare
        {
            get { return Errors.Count == 0; }
        }

        public void AddError(string message)
        {
            Errors.Add(message);
        }
    }
}
