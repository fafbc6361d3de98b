using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.BLL.Exam.CreateStrategy
{
    /// <summary>
    /// Стратегия получения экземпляра для создания для объекта экзамена
    /// </summary>
    public class ExamUserGetItemForCreateStrategy : DefaultItemStrategy<Exam_User>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="uow">UOW</param>
        /// <param name="createParam">Параметры для создания</param>
        public ExamUserGetItemForCreateStrategy(UnitOfWorkBase uow, ICreateParam createParam) : base(uow, createParam)
        {
        }

        /// <summary>
        /// Получить экземпляр для создания
        /// </summary>
        /// <returns>Экзамен</returns>
        public override Exam_User Get()
        {
            // The base strategy builds the new participant from the create parameters. Only the
            // active flag is set on top of it.
            var item = base.Get();
            // A newly created exam participant always starts active, whatever the create
            // parameters contain.
            item.IsActive = true;
            return item;
        }
    }
}
