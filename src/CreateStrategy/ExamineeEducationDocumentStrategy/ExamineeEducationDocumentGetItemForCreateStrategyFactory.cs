/*
 * Supplies the create strategy for ExamineeEducationDocument records from the base factory's unit
 * of work and create parameters. The strategy it returns gives each new document an Id made by
 * negating a 64-bit value read from the first eight bytes of a fresh GUID.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam.CreateStrategy.ExamineeEducationDocumentStrategy
{
    /// <summary>
    /// Фабрика стратегий получения экзкмпляров объекта "Данные об образовании экзаменуемого" для создания
    /// </summary>
    public class ExamineeEducationDocumentGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<ExamineeEducationDocument>
    {
        /// <summary>
        /// Inspector and inspectorate are only handed to the base constructor; GetStrategy does not
        /// read them.
        /// </summary>
        public ExamineeEducationDocumentGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param,
            Platform.Core.Data.Inspector inspector, Platform.Core.Data.Inspectorate inspectorate)
            : base(uow, param, inspector, inspectorate)
        {
        }
        
        /// <summary>
        /// Получить стратегию
        /// </summary>
        /// <returns>Данные об образовании экзаменуемого</returns>
        protected override IGetItemForCreateStrategy<ExamineeEducationDocument> GetStrategy()
        {
            // Each call returns a fresh strategy built on the same uow and param.
            return new ExamineeEducationDocumentGetItemForCreateStrategy(uow, param);
        }
    }
}
