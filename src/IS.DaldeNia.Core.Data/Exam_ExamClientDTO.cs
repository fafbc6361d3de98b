namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Учебное заведение для передачи во внешние формы
    /// </summary>
    public class Exam_ExamClientDTO
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Inn { get; set; }
    }
}
