/*
 * A user account of an institution; Exam_UserViewNewDAO drops users whose ExamClient_Id is null.
 */
namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Пользователь учебного заведения
    /// </summary>
    public class Exam_User
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long? ExamClient_Id { get; set; }
        public bool IsActive { get; set; }
        public bool ShowExamSpendingModalInfo { get; set; }
    }
}
