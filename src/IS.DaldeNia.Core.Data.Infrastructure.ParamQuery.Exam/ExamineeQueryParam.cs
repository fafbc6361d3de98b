/*
 * Carries the filters for listing examinees: two flags and an inspector id, on top of the base
 * query parameters.
 */
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam
{
    /// <summary>
    /// Параметры списка экзаменуемых
    /// </summary>
    public class ExamineeQueryParam : BaseQueryParam
    {
        public bool IsMain { get; set; }
        public bool IsCustomExamModule { get; set; }
        public long Inspector_Id { get; set; }
    }
}
