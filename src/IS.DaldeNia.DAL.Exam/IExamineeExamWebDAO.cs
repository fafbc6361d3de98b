namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменов экзаменуемых для веб-формы
    /// </summary>
    public interface IExamineeExamWebDAO
    {
    }
}
