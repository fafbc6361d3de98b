/*
 * Runs the exam module end to end against a throwaway SQLite database. It points the global
 * settings at a new file, opens one tracking unit of work and seeds an inspectorate with its
 * inspector. It then saves an institution and an examinee through the BLL classes, builds a second
 * examinee from an ЕПГУ statement and starts a protocol, printing each result. Every BLL shares
 * one unit of work and rights list, and Ids saved early are fed into later steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using IS.DaldeNia.Core.Configuration;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.BLL.Exam.Example
{
    /// <summary>
    /// Пример: учебное заведение, экзаменуемый с документом, экзаменуемый из заявления ЕПГУ и протокол
    /// Московской области в базе SQLite во временной папке
    /// </summary>
    public class Program
    {
        public static int Main()
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each run gets its own
            // folder and a database that starts empty.
            string folder = Path.Combine(Path.GetTempPath(), "daldenia-example-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // RegionCode is a byte. 50 is a code ExamDisplayFormSettingsFactory handles, turning
            // on the custom module and the institution naming rule. The same value goes to
            // ExamineeExamBLL and StartInitialize below.
            Current.RegionCode = 50;
            // Must be set before the UnitOfWork is created, because its constructor reads
            // Current.ConnectionString and calls EnsureCreated, which builds the schema and seeded
            // exam types in exam.db.
            Current.ConnectionString = "Data Source=" + Path.Combine(folder, "exam.db");

            // true keeps change tracking on; false would make DaldeNiaContext switch queries to
            // NoTracking.
            using (UnitOfWork uow = new UnitOfWork(true))
            {
                Inspectorate inspectorate = new Inspectorate { Name = "Гостехнадзор Московской области", Code = 0, IsMain = true, RegionCode = 50 };
                Inspector inspector = new Inspector { Name = "Иванов Иван Иванович", Inspectorate = inspectorate };
                // Adding the inspector also adds the inspectorate it references. SaveChanges
                // assigns both Ids, which the rights list, the institution and the protocol then
                // use.
                uow.Context.Add(inspector);
                uow.SaveChanges();
                List<UserRights> userRights = new List<UserRights> { new UserRights { Inspector_Id = inspector.Id } };

                Exam_ExamClientBLL examClientBLL = new Exam_ExamClientBLL(userRights, uow);
                // Name and Password are not set here; the loop below shows what the stored record
                // holds after Save.
                ResultSave clientSave = examClientBLL.Save(new Exam_ExamClient { FullName = "Учебный центр \"Механизатор\"", Address = "г. Подольск, ул. Полевая, 1", Inn = "5036000000", Inspectorate_Id = inspectorate.Id },
                    ExecuteType.Add, new QueryParamDeserialize());
                Print("Учебное заведение", clientSave);
                foreach (Exam_ExamClient client in examClientBLL.GetAll(new Exam_ExamClientQueryParam()))
                {
                    Console.WriteLine("  {0}: {1}, пароль {2}, с {3:dd.MM.yyyy}", client.Name, client.FullName, client.Password, client.BeginDate);
                }

                ExamineeBLL examineeBLL = new ExamineeBLL(userRights, uow);
                CreateParam createParam = new CreateParam();
                // Hands the saved institution's Id to GetItemForCreate under the key
                // "ExamClient_Id".
                createParam.Values["ExamClient_Id"] = clientSave.Id;
                Examinee examinee = examineeBLL.GetItemForCreate(createParam);
                // FirstName holds the surname and LastName the patronymic, so the three values go
                // in that order.
                examinee.FirstName = "Петров";
                examinee.Name = "Пётр";
                examinee.LastName = "Петрович";
                // The document is never put into examinee.EducationDocuments; it reaches Save only
                // as a JSON array under the "changedEducationDocument" key.
                ExamineeEducationDocument document = new ExamineeEducationDocumentBLL(userRights, uow).GetItemForCreate(new CreateParam());
                document.Type = "Свидетельство";
                document.Number = "123456";
                document.Categories = "B C";
                ResultSave examineeSave = examineeBLL.Save(examinee, ExecuteType.Add, new QueryParamDeserialize(new Dictionary<string, string>
                {
                    { "changedEducationDocument", JsonSerializer.Serialize(new List<ExamineeEducationDocument> { document }) }
                }));
                Print("Экзаменуемый", examineeSave);
                foreach (Examinee item in examineeBLL.GetAll(new ExamineeQueryParam()))
                {
                    Console.WriteLine("  №{0} {1} {2}: логин {3}, группа {4}, документов {5}", item.Number, item.FirstName, item.Name, item.Login, item.Group_Id, item.EducationDocuments.Count);
                }

                ExamineeExamBLL examineeExamBLL = new ExamineeExamBLL(userRights, uow, Current.RegionCode);
                EPGUCertificateIssueStatement statement = new EPGUCertificateIssueStatement
                {
                    PhysicalSurname = "Сидоров", PhysicalFirstname = "Сидор", PhysicalMiddlename = "Сидорович", PhysicalBirthDate = new DateTime(1990, 5, 1),
                    PhysicalRegion = "Московская обл.", PhysicalCity = "Подольск", PhysicalStreet = "Садовая", PhysicalHouseNumber = "7",
                    TheoryBSafeExploitation = true, PracticeB = true,
                    EPGUEducationDocument = new List<EPGUEducationDocument> { new EPGUEducationDocument { Number = "АБ 654321", Categories = "B", EducationDocumentType = "Свидетельство" } }
                };
                // ExamineeDAO.Create supplies the entity passed in, along with the statement and
                // the institution and inspectorate Ids saved earlier.
                Examinee fromStatement = examineeExamBLL.GetExamineeByStatement(new ExamineeDAO(uow).Create(), statement, clientSave.Id, inspectorate.Id);
                examineeExamBLL.AddEducationDocumentsToContext(fromStatement, statement, uow);
                // Persists what the two calls above placed in the shared context.
                uow.SaveChanges();
                Console.WriteLine("Экзаменуемый из заявления: №{0} {1} {2}, логин {3}, группа {4}, адрес {5}", fromStatement.Number, fromStatement.FirstName, fromStatement.Name,
                    fromStatement.Login, fromStatement.Group_Id, fromStatement.RegistrationAddress);
                foreach (ExamineeEducationDocument item in fromStatement.EducationDocuments)
                {
                    Console.WriteLine("  документ {0} серия {1} номер {2}, категории {3}", item.Type, item.Serie, item.Number, item.Categories);
                }
                Console.WriteLine("  виды экзаменов: {0}; категории: {1}", string.Join(", ", examineeExamBLL.protocolEditModel.GetListTypeIdsByStatement(statement)),
                    examineeExamBLL.protocolEditModel.GetStringCategoriesByStatement(statement));

                // Starts from an empty Exam and passes in inspectorate and inspector data plus a
                // fixed post title; the returned object's fields are printed next.
                Core.Data.Exam exam = examineeExamBLL.protocolEditModel.StartInitialize(new Core.Data.Exam(), inspectorate.Id, inspectorate.Name, inspectorate.Code,
                    inspector.Name, "Государственный инженер-инспектор", inspector.Id, inspectorate.IsMain, Current.RegionCode);
                Console.WriteLine("Протокол: {0}, {1}, {2:dd.MM.yyyy}, инспектор {3}, учебное заведение {4}", exam.ProtocolNumber, exam.Status, exam.ProtocolDate,
                    exam.InspectorFIO, exam.ExamClient_Id);
            }
            // Runs after the using block has disposed the unit of work; recursive true removes the
            // database file with the folder.
            Directory.Delete(folder, true);
            return 0;
        }

        private static void Print(string name, ResultSave resultSave)
        {
            // Shows "сохранено" or "не сохранено" by IsSaved, then the Id and every error joined
            // with "; ".
            Console.WriteLine("{0}: {1}, Id {2} {3}", name, resultSave.IsSaved ? "сохранено" : "не сохранено", resultSave.Id, string.Join("; ", resultSave.Errors));
        }
    }
}
