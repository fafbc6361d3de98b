using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Роль (группа) учебного заведения, создаваемая при его добавлении
    /// </summary>
    public class Exam_ExamClientRole
    {
        public long Id { get; set; }
        public long ExamClient_Id { get; set; }
        public string Name { get; set; }
        public DateTime? BeginDate { get; set; }
    }
}
