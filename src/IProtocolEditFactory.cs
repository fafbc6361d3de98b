using IS.DaldeNia.Core.Data;
using System.Collections.Generic;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Представляет интерфейс фабрики создания протокола ЭК
    /// </summary>
    public interface IProtocolEditFactory
    {
        /// <summary>
        /// Начать инициализацию модели
        /// </summary>
        /// <param name="item">Модель</param>
        /// <param name="inspectorate_Id">Идентификатор организации</param>
        /// <param name="inspectorateName">Наименование организации</param>
        /// <param name="inspectorateCode">Код организации</param>
        /// <param name="inspectorFIO">ФИО инспектора</param>
        /// <param name="inspectorPost">Должность инспектора</param>
        /// <param name="inspector_Id">Идентификатор инспектора</param>
        /// <param name="isMain">Является ли главной организацией</param>
        /// <param name="regionCode">Код региона</param>
        /// <returns>Модель</returns>
        Core.Data.Exam StartInitialize(Core.Data.Exam item, long? inspectorate_Id, string inspectorateName, int inspectorateCode, string inspectorFIO,
           string inspectorPost, long? inspector_Id, bool isMain, byte regionCode);

        /// <summary>
        /// Получить список используемых квалификаций
        /// </summary>
        /// <param name="statement">Заявление</param>
        /// <returns>Список идентификаторов используемых квалификаций</returns>
        List<long> GetListTypeIdsByStatement(EPGUCertificateIssueStatement statement);

        /// <summary>
        /// Выполнить пост обработку после добавления модели в базу данных
        /// </summary>
        /// <param name="item">Модель</param>
        /// <param name="uow">UOW</param>
        void ModificateAfterInsert(Core.Data.Exam item, UnitOfWorkBase uow);

        /// <summary>
        /// Получить список категорий испытуемого в виде строки
        /// </summary>
        /// <param name="ePGUCertificateIssueStatement"></param>
        /// <returns>Список категорий</returns>
        string GetStringCategoriesByStatement(EPGUCertificateIssueStatement ePGUCertificateIssueStatement);
    }
}
