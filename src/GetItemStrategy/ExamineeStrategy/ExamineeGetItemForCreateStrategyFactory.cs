/*
 * Picks the create strategy for Examinee records by region. The current inspectorate's region code
 * selects display form settings. The custom exam module strategy is returned when that module is
 * in use, and the standard one otherwise.
 */
using System;
using IS.DaldeNia.Core.Configuration;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;


namespace IS.DaldeNia.BLL.Exam.GetItemStrategy.ExamineeStrategy
{
	public class ExamineeGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<Examinee>
	{
		public ExamineeGetItemForCreateStrategyFactory(UnitOfWorkBase uow, 
            ICreateParam param, Inspector inspector, Inspectorate inspectorate) : base(uow, param, inspector, inspectorate)
		{
		}

		protected override IGetItemForCreateStrategy<Examinee> GetStrategy()
		{
			// With no inspectorate there is no region code to look settings up by, so no strategy
			// can be chosen.
			if ((currentInspectorate == null))
			{
				throw new Exception("Отсутствует инспекция для определения стратегии.");
			}

		    // Convert.ToByte throws if the region code does not fit in 0–255.
		    var factory = new ExamDisplayFormSettingsFactory(Convert.ToByte(currentInspectorate.RegionCode));
            if (factory.GetDisplayFormSettings().IsCustomExamModule.IsUsed)
                return new ExamineeCustomModuleItemStrategy(uow, param);

            return new ExamineeItemStrategy(uow, param);
		}
	}
}
