/*
 * Declares how the exam DAO builds exam numbers.
 */
namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменов
    /// </summary>
    public interface IExamDAO
    {
        string GetExamNumber(int year, long? inspectorateId, int inspectorateCode, byte regionCode);
    }
}
