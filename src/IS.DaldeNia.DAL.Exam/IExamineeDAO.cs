/*
 * Declares the numbering and role lookup that ExamineeDAO implements.
 */
namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменуемых
    /// </summary>
    public interface IExamineeDAO
    {
        long GetMaxNumber(long examClientId);

        long GetExamineeNumber();

        long? GetGroupGOSTEHNADZOR(long examClientId);
    }
}
