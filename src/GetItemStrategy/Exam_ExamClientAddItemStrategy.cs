/*
 * Fills defaults for a new exam client: today's start date, zero users, active state and a
 * generated password. When the region's display settings enable numbered naming, it also names the
 * client by finding the largest trailing number in existing client names and adding one.
 */
using IS.DaldeNia.Core.Configuration;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.DAL.Common;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace IS.DaldeNia.BLL.Exam.GetItemStrategy
{
    /// <summary>
    /// Класс работы со стратегиями создания объекта Exam_ExamClient при добавлении
    /// </summary>
    public class Exam_ExamClientAddItemStrategy : AddItemStrategy<Exam_ExamClient>
    {
        /// <summary>
        /// Конструктор класса Exam_ExamClientAddItemStrategy
        /// </summary>
        /// <param name="dao"></param>
        
        /// <param name="uow"></param>
        public Exam_ExamClientAddItemStrategy(IAbstractDAO<Exam_ExamClient> dao,   UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        /// <summary>
        /// Процедура создания элемента Exam_ExamClient
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override Exam_ExamClient CreateItem(Exam_ExamClient item)
        {
            Exam_ExamClient _result = base.CreateItem(item);
            item.BeginDate = DateTime.Today;
            item.UsersCount = 0;
            item.IsActive = true;

            // The settings come from the region in Current.RegionCode; when the flag is off, the
            // name stays as given.
            if (new ExamDisplayFormSettingsFactory(Current.RegionCode).GetDisplayFormSettings().Exam_ExamClientNameWithInspectorAndMaxNumber.IsUsed)
            {
                List<Exam_ExamClient> examClientList = dao.GetAll();
                int maxNumberBySchool = 0;
                foreach (Exam_ExamClient examClientInBase in examClientList)
                {

                    int number;
                    string examClientNumber = "";
                    string newExamClientName = examClientInBase.Name;
                    // Removes digits from the end one at a time and prepends each to
                    // examClientNumber. Example: "School12" yields "12", and "Center" yields
                    // nothing.
                    while (int.TryParse(newExamClientName.Substring(newExamClientName.Length - 1, 1), out number)) //если конечная позиция числовая
                    {
                        examClientNumber = newExamClientName.Substring(newExamClientName.Length - 1, 1) + examClientNumber;
                        newExamClientName = newExamClientName.Substring(0, newExamClientName.Length - 1);
                        // Stops once only blank text remains, for example with an all-digit name
                        // such as "42", before Substring would be called on an empty string and
                        // throw.
                        if (string.IsNullOrWhiteSpace(newExamClientName))
                            break;
                    }
                    if (examClientNumber != "" && Convert.ToInt32(examClientNumber) > maxNumberBySchool)
                    {
                        maxNumberBySchool = Convert.ToInt32(examClientNumber);
                    }
                }
                // With no numbered names the maximum stays 0, so the first name is Inspection1;
                // names "School12" and "Lyceum7" give Inspection13.
                maxNumberBySchool++;
                item.Name = string.Format("Inspection{0}", maxNumberBySchool);
            }

            item.Password = IS.DaldeNia.BLL.Exam.Services.ExamGeneratePasswordService.GeneratePassword(CreatePasswordRandom(), true);

            return _result;
        }

        /// <summary>
        /// Seeds Random from four bytes of RNGCryptoServiceProvider output, so each call starts the
        /// password generator from an independent seed; any int, including a negative one, is
        /// accepted as a Random seed.
        /// </summary>
        private static Random CreatePasswordRandom()
        {
            byte[] seed = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(seed);
            }
            return new Random(BitConverter.ToInt32(seed, 0));
        }
    }
}
