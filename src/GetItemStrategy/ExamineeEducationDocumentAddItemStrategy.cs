using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam.GetItemStrategy
{
    /// <summary>
    /// Класс работы со стратегиями создания объекта ExamineeEducationDocument при добавлении
    /// </summary>
    public class ExamineeEducationDocumentAddItemStrategy : AddItemStrategy<ExamineeEducationDocument>
    {
        /// <summary>
        /// Конструктор класса ExamineeEducationDocumentAddItemStrategy
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="uow"></param>
        public ExamineeEducationDocumentAddItemStrategy(IAbstractDAO<ExamineeEducationDocument> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        /// <summary>
        /// Процедура создания элемента ExamineeEducationDocument
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override ExamineeEducationDocument CreateItem(ExamineeEducationDocument item)
        {
            ExamineeEducationDocument _result = base.CreateItem(item);
            // The examinee reference is set before the null check, so a null examinee throws with
            // _result already holding null.
            _result.Examinee = item.Examinee;
            // A document cannot be added without its examinee. The check runs before Examinee.Id
            // is read.
            if(item.Examinee == null)
            {
                throw new Exception("Отсутствует ссылка на экзаменуемого при добавлении документа об обучении.");
            }
            _result.Examinee_Id = item.Examinee.Id;
            // The id is copied back so the incoming item and the result both carry the same
            // Examinee_Id.
            item.Examinee_Id = _result.Examinee_Id;
            return _result;
        }
    }
}
