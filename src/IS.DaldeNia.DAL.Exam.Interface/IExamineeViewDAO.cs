namespace IS.DaldeNia.DAL.Exam.Interface
{
    /// <summary>
    /// DAO просмотра экзаменуемых
    /// </summary>
    public interface IExamineeViewDAO
    {
        string GetHistory(long? examineeId, long? institutionExamineeId);
    }
}
