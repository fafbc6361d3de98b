namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Вид экзамена
    /// </summary>
    public class TypeExam
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
