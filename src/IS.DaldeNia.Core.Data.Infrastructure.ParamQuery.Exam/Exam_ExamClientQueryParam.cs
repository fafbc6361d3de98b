using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam
{
    /// <summary>
    /// Параметры списка учебных заведений; без IsByInspector инспектор берётся из текущего пользователя
    /// </summary>
    public class Exam_ExamClientQueryParam : BaseQueryParam
    {
        public bool IsByInspector { get; set; }
        public int InspectorateCode { get; set; }
        public long Inspector_Id { get; set; }
    }
}
