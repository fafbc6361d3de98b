using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam
{
    /// <summary>
    /// Параметры списка пользователей учебных заведений
    /// </summary>
    public class Exam_UserViewQueryParam : BaseQueryParam
    {
        public bool IsMain { get; set; }
        public long Inspector_Id { get; set; }
    }
}
