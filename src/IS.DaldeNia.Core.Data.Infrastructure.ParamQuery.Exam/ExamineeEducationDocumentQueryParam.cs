using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam
{
    /// <summary>
    /// Параметры списка документов об образовании экзаменуемого
    /// </summary>
    public class ExamineeEducationDocumentQueryParam : BaseQueryParam
    {
        public long? Examinee_Id { get; set; }
    }
}
