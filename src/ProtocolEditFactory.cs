/*
 * Chooses the protocol edit model for a region code fixed at construction and builds it from the
 * three DAOs passed in. Any exception during creation is rethrown with a descriptive prefix.
 */
using System;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.Common;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Фабрика моделей работы с протоколом экзаменов по коду региона
    /// </summary>
    public class ProtocolEditFactory
    {
        private byte _region;

        /// <summary>
        /// Private, so a factory can only be created with a region code through the public
        /// constructor.
        /// </summary>
        private ProtocolEditFactory()
        {
        }

        /// <summary>
        /// Конструктор класса ProtocolEditFactory
        /// </summary>
        /// <param name="regionCode"></param>
        public ProtocolEditFactory(byte regionCode)
        {
            _region = regionCode;
        }

        /// <summary>
        /// Процедура получения модели работы с протоколом экзаменов
        /// </summary>
        /// <param name="examDAO"></param>
        /// <param name="exam_ExamClientDAO"></param>
        /// <param name="examineeExamDAO"></param>
        /// <returns></returns>
        public IProtocolEditFactory GetProtocolEditModel(IExamDAO examDAO, IExam_ExamClientDAO exam_ExamClientDAO, IExamineeExamDAO examineeExamDAO)
        {
            try
            {
                // Codes 50, 71 and 77 select the Moscow region, Tula and Moscow city models; every
                // other code gets DefaultProtocolEditModel.
                switch (_region)
                {
                    case 50:
                        return new MoscowRegionProtocolEditModel(examDAO, exam_ExamClientDAO, examineeExamDAO);
                    case 71:
                        return new TulaProtocolEditModel(examDAO, exam_ExamClientDAO, examineeExamDAO);
                    case 77:
                        return new MoscowCityProtocolEditModel(examDAO, exam_ExamClientDAO, examineeExamDAO);
                    default:
                        return new DefaultProtocolEditModel(examDAO, exam_ExamClientDAO, examineeExamDAO);
                }
            }
            catch (Exception ex)
            {
                // Only the text of the original exception, gathered by
                // ExceptionHelper.GetFullMessage, is carried over on a new line; the exception
                // itself is not attached as InnerException.
                throw new Exception("Ошибка получения модели работы с протоколом экзаменов. " + Environment.NewLine + ExceptionHelper.GetFullMessage(ex));
            }
        }
    }
}
