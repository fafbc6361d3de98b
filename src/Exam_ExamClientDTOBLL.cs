/*
 * Maps between Exam_ExamClientDTO and Exam_ExamClient field by field. It supplies an
 * Exam_ExamClientBLL, built with the same user rights and unit of work, as the domain layer the
 * DTO base works through.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Common.Const;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Data.Enum;

namespace IS.DaldeNia.BLL.Exam
{
    public class Exam_ExamClientDTOBLL : AbstractCRUDBLLDTO<Exam_ExamClientDTO, Exam_ExamClient, Exam_ExamClientQueryParam>
    {
        public Exam_ExamClientDTOBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow) { }

        //Мапинг для DTO class
        public override Exam_ExamClient MappingToDomainObject(Exam_ExamClientDTO item)
        {
            // Only Id, Name, FullName, Address and Inn are copied. Other fields of the new domain
            // object, such as BeginDate, keep their default values.
            Exam_ExamClient examClient = new Exam_ExamClient();
            examClient.Id = item.Id;
            examClient.Name = item.Name;
            examClient.FullName = item.FullName;
            examClient.Address = item.Address;
            examClient.Inn = item.Inn;

            return examClient;
        }

        public override Exam_ExamClientDTO MappingToDTO(Exam_ExamClient item)
        {
            // The same five fields are copied in the other direction, so nothing beyond them
            // reaches the DTO.
            Exam_ExamClientDTO dto = new Exam_ExamClientDTO();
            dto.Id = item.Id;
            dto.Name = item.Name;
            dto.FullName = item.FullName;
            dto.Address = item.Address;
            dto.Inn = item.Inn;

            return dto;
        }


        protected override IAbstractCRUDBLL<Exam_ExamClient, Exam_ExamClientQueryParam> CreateDomainBLL()
        {
            // A new domain BLL is created on each call, sharing this object's rights and unit of
            // work.
            return new Exam_ExamClientBLL(this.userRights, this.uow);
        }
    }
}
