using System.Collections.Generic;

namespace IS.DaldeNia.Platform.BLL.Common
{
    /// <summary>
    /// Результат сохранения или удаления объекта
    /// </summary>
    public class ResultSave
    {
        public bool IsSaved { get; set; }

        public long Id { get; set; }

        public List<string> Errors { get; } = new List<string>();
    }
}
