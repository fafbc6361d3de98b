using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO учебных заведений
    /// </summary>
    public class Exam_ExamClientDAO : AbstractDAO<Exam_ExamClient>, IExam_ExamClientDAO
    {
        /// <summary>
        /// Группа экзаменуемых, которая создаётся у каждого учебного заведения
        /// </summary>
        public const string GroupGOSTEHNADZOR = "GOSTEHNADZOR";

        public Exam_ExamClientDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Для главной инспекции все учебные заведения, иначе заведения инспекции инспектора
        /// </summary>
        public IQueryable<Exam_ExamClient> QueryForInspector(long inspectorId, bool isMain)
        {
            if (isMain)
            {
                return Set;
            }
            long? inspectorateId = uow.Context.Set<Inspector>().Where(x => x.Id == inspectorId).Select(x => x.Inspectorate_Id).SingleOrDefault();
            return Set.Where(x => x.Inspectorate_Id == inspectorateId);
        }

        public List<Exam_ExamClient> GetForInspector(long inspectorId, bool isMain)
        {
            return QueryForInspector(inspectorId, isMain).ToList();
        }

        /// <summary>
        /// Имя (логин) свободно, если его нет ни у одного другого заведения, действующего или нет
        /// </summary>
        public bool IsNameAllowed(long id, string name)
        {
            return !Set.Any(x => x.Id != id && x.Name == name);
        }

        public void CreateDefaultRoles(long examClientId, DateTime? beginDate)
        {
            uow.Context.Add(new Exam_ExamClientRole { ExamClient_Id = examClientId, Name = GroupGOSTEHNADZOR, BeginDate = beginDate });
            uow.SaveChanges();
        }

        public override IQueryable GetAll(BaseQueryParam param)
        {
            Exam_ExamClientQueryParam examClientParam = (Exam_ExamClientQueryParam)param;
            return QueryForInspector(examClientParam.Inspector_Id, examClientParam.InspectorateCode == 0);
        }
    }
}
