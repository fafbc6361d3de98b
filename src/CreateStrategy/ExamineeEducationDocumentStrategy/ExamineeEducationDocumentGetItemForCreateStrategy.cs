using System;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam.CreateStrategy.ExamineeEducationDocumentStrategy
{   
    /// <summary>
    /// Стратегия получения экземпляра объекта данных об образовании экзаменуемого для создания
    /// </summary>
    public class ExamineeEducationDocumentGetItemForCreateStrategy : DefaultItemStrategy<ExamineeEducationDocument>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="uow">UOW</param>
        /// <param name="createParam">Параметры для создания</param>
        public ExamineeEducationDocumentGetItemForCreateStrategy(UnitOfWorkBase uow, ICreateParam createParam) : base(uow, createParam)
        {
        }

        /// <summary>
        /// Получить экземпляр для создания
        /// </summary>
        /// <returns>Данные об образовании экзаменуемого</returns>
        public override ExamineeEducationDocument Get()
        {
	        // Для вновь добавляемого используем идентификатор сгенерированный из UID (чтобы не затереть какой-то reg_id)
	        var item = base.Get();
			// The id is built from the first 8 bytes of a fresh Guid and then negated. Ids are
			// therefore random rather than sequential, and each call yields a new value. Its sign
			// depends on the random bytes.
			item.Id = -BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
			// The id set here replaces any id the base strategy assigned.
			return item;
        }
    }
}
