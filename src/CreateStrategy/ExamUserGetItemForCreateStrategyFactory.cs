/*
 * Supplies the create strategy for Exam_User records: GetStrategy builds an
 * ExamUserGetItemForCreateStrategy from the base factory's unit of work and create parameters, and
 * that strategy marks each new item active.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.BLL.Exam.CreateStrategy
{
    /// <summary>
    /// Фабрика стратегий получения экземпляров объекта "Экзамен" для создания
    /// </summary>
    public class ExamUserGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<Exam_User>
    {
        /// <summary>
        /// Inspector and inspectorate are only passed on to the base factory here.
        /// </summary>
        public ExamUserGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param,
            Inspector inspector, Inspectorate inspectorate)
            : base(uow, param, inspector, inspectorate)
        {
        }

        /// <summary>
        /// Получить стратегию
        /// </summary>
        /// <returns>Стратегия</returns>
        protected override IGetItemForCreateStrategy<Exam_User> GetStrategy()
        {
            // A new strategy is built on every call and shares the factory's uow and param.
            return new ExamUserGetItemForCreateStrategy(uow, param);
        }
    }
}
