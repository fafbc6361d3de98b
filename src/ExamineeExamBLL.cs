/*
 * Turns an EPGU certificate-issue statement into examinee records. It maps the applicant's data
 * onto a new or existing Examinee, derives the examinee's number, login, password and address,
 * copies education documents, and chooses a resale value for each exam being inserted. The
 * constructor builds every DAO on the one unit of work it is given, then builds the protocol-edit
 * model from three of those DAOs and the region code. GetExamineeByStatement fills a fresh
 * examinee, and the client id passed to it sets the group, the next number and the login.
 * UpdateExamineeByStatement refreshes only the personal and document fields. The listing path
 * merges examinee exams bound to an exam with those bound to its institution, dropping duplicate
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    public class ExamineeExamBLL : BaseBLL<ExamineeExam>
    {
        /// <summary>
        /// Built in the constructor from the region code and the exam, exam-client and
        /// examinee-exam DAOs below, so it shares their unit of work.
        /// </summary>
        public IProtocolEditFactory protocolEditModel;
        public IExamDAO examDAO;
        public IExam_ExamClientDAO exam_ExamClientDAO;
        public IExamineeExamDAO examineeExamDAO;
        protected IExamineeExamWebDAO examineeExamWebDAO;
        public IExamineeDAO examineeDAO;
        public IIdentityDocumentTypeDAO identityDocumentTypeDAO;

        public ExamineeExamBLL(List<IS.DaldeNia.Platform.Core.Data.UserRights> userRights, UnitOfWorkBase uow, byte currentRegionCode) : base(userRights, uow)
        {
            // All DAOs are created on the same uow, so reads and changes made through them belong
            // to the same unit of work.
            examDAO = new ExamDAO(uow);
            exam_ExamClientDAO = new Exam_ExamClientDAO(uow);
            examineeExamDAO = new ExamineeExamDAO(uow);
            examineeExamWebDAO = new ExamineeExamWebDAO(uow);
            examineeDAO = new ExamineeDAO(uow);
            identityDocumentTypeDAO = new IdentityDocumentTypeDAO(uow);
            // Must come after the DAO assignments above, because the factory is handed those
            // instances and would otherwise receive nulls.
            protocolEditModel = new ProtocolEditFactory(currentRegionCode).GetProtocolEditModel(examDAO, exam_ExamClientDAO, examineeExamDAO);
        }

        /// <summary>
        /// Returns true only when every theory and practice field tested below has no value, that
        /// is, the statement carries no result of any of these 26 kinds; a single filled field
        /// gives false.
        /// </summary>
        public bool isNoOneCategory50(EPGUCertificateIssueStatement ePGUCertificateIssueStatement)
        {
            if (
                    !ePGUCertificateIssueStatement.TheoryAI.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryAII.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryAIII.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryAIV.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryBSafeExploitation.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryBOperationOfCar.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryCOperationOfCar.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryCSafeExploitation.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryDOperationOfCar.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryDSafeExploitation.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryEOperationOfCar.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryESafeExploitation.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryFOperationOfCar.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryFSafeExploitation.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryPDD.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeAI.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeAII.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeAIII.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeAIV.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeB.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeC.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeD.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeE.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeF.HasValue &&
                    !ePGUCertificateIssueStatement.TheoryElectricDrive.HasValue &&
                    !ePGUCertificateIssueStatement.PracticeElectricDrive.HasValue
            )
                return true;
            return false;
        }
        /// <summary>
        /// Chooses the resale value for one exam type. An empty or null statement resale gives
        /// "Первично". Otherwise the value keeps its first character as is and lowercases the rest,
        /// so "ABC" becomes "Abc". Ids 1–15 and 25 take that value directly. Ids 16–24 and 26 take
        /// "Первично" instead when examineeExamsForInsert already holds their paired type. Any
        /// other id, including null, returns null.
        /// </summary>
        public string GetResaleByStatement(EPGUCertificateIssueStatement statement, long? typeExamId, List<ExamineeExam> examineeExamsForInsert)
        {
            string resale = null;
            if (!string.IsNullOrEmpty(statement.Resale))
            {
                // A one-character resale is safe here: Substring(1) returns an empty string, so
                // "A" stays "A".
                string resaleTemp = statement.Resale.Substring(0, 1) + statement.Resale.Substring(1).ToLower();
                if (typeExamId == 1L || typeExamId == 7L || typeExamId == 8L || typeExamId == 9L || typeExamId == 25L || typeExamId == 2L || typeExamId == 3L ||
                  typeExamId == 4L || typeExamId == 5L || typeExamId == 6L || typeExamId == 10L || typeExamId == 11L || typeExamId == 12L || typeExamId == 13L ||
                  typeExamId == 14L || typeExamId == 15L)
                    resale = resaleTemp;
                else if (typeExamId == 16L)
                {
                    // The pairing depends on what is already in examineeExamsForInsert, so the
                    // caller's insert order matters. This list must not be null for ids 16–24 and
                    // 26, or FirstOrDefault throws.
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 1L) == null ? resaleTemp : "Первично";
                } else if (typeExamId == 17L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 7L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 18L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 8L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 19L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 9L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 26L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 25L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 20L)
                {
                    // From here on, either of two paired types is enough. For example, typeExamId
                    // 20 with a list entry of TypeExam_Id 11 gives "Первично"; with neither 2 nor
                    // 11 present it gives the normalized statement value.
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 2L || x.TypeExam_Id == 11L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 21L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 3L || x.TypeExam_Id == 12L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 22L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 4L || x.TypeExam_Id == 13L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 23L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 5L || x.TypeExam_Id == 14L) == null ? resaleTemp : "Первично";
                }
                else if (typeExamId == 24L)
                {
                    resale = examineeExamsForInsert.FirstOrDefault(x => x.TypeExam_Id == 10L || x.TypeExam_Id == 15L) == null ? resaleTemp : "Первично";
                }


            } else
            {
                resale = "Первично";
            }

            return resale;
        }

        /// <summary>
        /// Fills a new examinee from the statement and returns the same instance. PhysicalBirthDate
        /// must have a value, or .Value throws.
        /// </summary>
        public Examinee GetExamineeByStatement(Examinee examinee, EPGUCertificateIssueStatement ePGUCertificateIssueStatement, long examClientIdNotNull, long currentInspectorate_Id)
        {
            examinee.ExamClient_Id = examClientIdNotNull;
            examinee.BirthDate = ePGUCertificateIssueStatement.PhysicalBirthDate.Value;
            examinee.BirthPlace = ePGUCertificateIssueStatement.PhysicalBirthplace;
            examinee.Email = ePGUCertificateIssueStatement.PhysicalEmail;
            examinee.FirstName = ePGUCertificateIssueStatement.PhysicalSurname;
            // The group and the next number both come from the client id passed in, not from any
            // earlier value on examinee.
            examinee.Group_Id = examineeDAO.GetGroupGOSTEHNADZOR(examClientIdNotNull);
            examinee.IdentityDocumentIssued = ePGUCertificateIssueStatement.PhysicalIdentityDocumentIssued;
            examinee.IdentityDocumentIssueDate = ePGUCertificateIssueStatement.PhysicalIdentityDocumentIssueDate;
            examinee.IdentityDocumentNumber = ePGUCertificateIssueStatement.PhysicalIdentityDocumentNumber;
            // Without a document type code, any IdentityDocumentType_Id already on the examinee is
            // left as it was.
            if (ePGUCertificateIssueStatement.PhysicalIdentityDocumentType.HasValue)
                examinee.IdentityDocumentType_Id = identityDocumentTypeDAO.GetByCode(ePGUCertificateIssueStatement.PhysicalIdentityDocumentType.Value).Id;
            examinee.Inspectorate_Id = currentInspectorate_Id;
            examinee.IsActive = true;
            examinee.LastName = ePGUCertificateIssueStatement.PhysicalMiddlename;
            // One past the client's current maximum. This must be set before the login below,
            // which is built from it.
            examinee.Number = examineeDAO.GetMaxNumber(examClientIdNotNull) + 1L;
            examinee.Password = GeneratePassword(new Random(), true);
            // ExamClient_Id was assigned at the top of this method, so .Value cannot fail here.
            string examClientName = exam_ExamClientDAO.GetById(examinee.ExamClient_Id.Value).Name;
            examinee.Login = GetNewLogin(examinee.Number, examClientName);
            examinee.Name = ePGUCertificateIssueStatement.PhysicalFirstname;
            examinee.PhoneNumber = ePGUCertificateIssueStatement.PhysicalPhone;
            examinee.RegistrationAddress = GetAddressByStatement(ePGUCertificateIssueStatement);
            examinee.MedicalCertificateIssued = ePGUCertificateIssueStatement.MedicalCertificateIssued;
            examinee.MedicalCertificateIssueDate = ePGUCertificateIssueStatement.MedicalCertificateIssueDate;
            examinee.MedicalCertificateNumber = ePGUCertificateIssueStatement.MedicalCertificateNumber;
            examinee.DriverLicenseSerie = ePGUCertificateIssueStatement.SerieDriversLicense;
            examinee.DriverLicenseNumber = ePGUCertificateIssueStatement.NumberDriversLicense;
            examinee.DriverLicenseIssued = ePGUCertificateIssueStatement.IssuedDriversLicense;
            examinee.DriverLicenseIssueDate = ePGUCertificateIssueStatement.IssueDateDriversLicense;
            examinee.Blocked = false;
            return examinee;
        }

        /// <summary>
        /// Refreshes personal, identity, medical and licence data on an existing examinee. It
        /// leaves client, group, inspectorate, number, login, password and the active and blocked
        /// flags unchanged. PhysicalBirthDate must have a value.
        /// </summary>
        public Examinee UpdateExamineeByStatement(Examinee examinee, EPGUCertificateIssueStatement ePGUCertificateIssueStatement)
        {
            examinee.BirthDate = ePGUCertificateIssueStatement.PhysicalBirthDate.Value;
            examinee.BirthPlace = ePGUCertificateIssueStatement.PhysicalBirthplace;
            examinee.Email = ePGUCertificateIssueStatement.PhysicalEmail;
            examinee.FirstName = ePGUCertificateIssueStatement.PhysicalSurname;            
            examinee.IdentityDocumentIssued = ePGUCertificateIssueStatement.PhysicalIdentityDocumentIssued;
            examinee.IdentityDocumentIssueDate = ePGUCertificateIssueStatement.PhysicalIdentityDocumentIssueDate;
            examinee.IdentityDocumentNumber = ePGUCertificateIssueStatement.PhysicalIdentityDocumentNumber;
            if (ePGUCertificateIssueStatement.PhysicalIdentityDocumentType.HasValue)
                examinee.IdentityDocumentType_Id = identityDocumentTypeDAO.GetByCode(ePGUCertificateIssueStatement.PhysicalIdentityDocumentType.Value).Id;
            examinee.LastName = ePGUCertificateIssueStatement.PhysicalMiddlename;
            examinee.Name = ePGUCertificateIssueStatement.PhysicalFirstname;
            examinee.PhoneNumber = ePGUCertificateIssueStatement.PhysicalPhone;
            examinee.RegistrationAddress = GetAddressByStatement(ePGUCertificateIssueStatement);
            examinee.MedicalCertificateIssued = ePGUCertificateIssueStatement.MedicalCertificateIssued;
            examinee.MedicalCertificateIssueDate = ePGUCertificateIssueStatement.MedicalCertificateIssueDate;
            examinee.MedicalCertificateNumber = ePGUCertificateIssueStatement.MedicalCertificateNumber;
            examinee.DriverLicenseSerie = ePGUCertificateIssueStatement.SerieDriversLicense;
            examinee.DriverLicenseNumber = ePGUCertificateIssueStatement.NumberDriversLicense;
            examinee.DriverLicenseIssued = ePGUCertificateIssueStatement.IssuedDriversLicense;
            examinee.DriverLicenseIssueDate = ePGUCertificateIssueStatement.IssueDateDriversLicense;
            return examinee;
        }

        /// <summary>
        /// Always returns 8 characters. They are digits only when isNumeric is true, otherwise
        /// uppercase Latin letters and digits. Each character is drawn on its own through
        /// GetSecureIndex.
        /// </summary>
        public string GeneratePassword(Random rand, bool isNumeric)
        {
            string source = isNumeric ? "0123456789" : "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            string result = "";

            do
            {
                result += source[GetSecureIndex(source.Length)];
            } while (result.Length < 8);

            return result;
        }

        /// <summary>
        /// Returns an unbiased index in [0, length) from a cryptographic generator, using rejection
        /// sampling. length must be positive, or the modulo divides by zero.
        /// </summary>
        private static int GetSecureIndex(int length)
        {
            using (var rng = new RNGCryptoServiceProvider())
            {
                byte[] bytes = new byte[4];
                // For length 10, uint.MaxValue % 10 is 5, so limit is 4294967290. Values at or
                // above it are redrawn, which leaves a range that divides evenly by 10, so each
                // digit is equally likely.
                uint limit = uint.MaxValue - uint.MaxValue % (uint)length;
                uint value;
                do
                {
                    rng.GetBytes(bytes);
                    value = BitConverter.ToUInt32(bytes, 0);
                } while (value >= limit);
                return (int)(value % (uint)length);
            }
        }

        /// <summary>
        /// Builds the login as "&lt;number&gt;-&lt;suffix&gt;". The suffix is the client name
        /// itself, or only its trailing run of digits when the name ends in one. For example, 5
        /// with "Alpha" gives "5-Alpha", and 5 with "Group12" gives "5-12". examClientName must be
        /// non-empty, or the first Substring throws.
        /// </summary>
        public string GetNewLogin(long? number, string examClientName)
        {
            string login = null;
            int examClientNameInt;
            if (!int.TryParse(examClientName.Substring(examClientName.Length - 1, 1), out examClientNameInt))
            {
                login = number + "-" + examClientName;
            }
            else
            {
                string login_temp = "";
                // Peels one digit at a time off the end of the name and prepends it, so the digits
                // keep their original order. The length check stops the loop on an all-digit name
                // such as "42", which gives "<number>-42".
                while(examClientName.Length > 0 && int.TryParse(examClientName.Substring(examClientName.Length - 1, 1), out examClientNameInt))
                {
                    login_temp = examClientName.Substring(examClientName.Length - 1, 1) + login_temp;
                    examClientName = examClientName.Substring(0, examClientName.Length - 1);
                }
                login = number + "-" + login_temp;
            }
            return login;
        }

        /// <summary>
        /// Builds a 12-slot comma-separated address that starts with a fixed country name. Slots
        /// six and seven are always empty. string.Format writes null statement fields as empty
        /// text, so the number of commas never changes.
        /// </summary>
        public string GetAddressByStatement(EPGUCertificateIssueStatement ePGUCertificateIssueStatement)
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}", "РОССИЙСКАЯ ФЕДЕРАЦИЯ", ePGUCertificateIssueStatement.PhysicalIndex, ePGUCertificateIssueStatement.PhysicalRegion,
                ePGUCertificateIssueStatement.PhysicalRegionDistrict, ePGUCertificateIssueStatement.PhysicalCity,
                "", "", ePGUCertificateIssueStatement.PhysicalVillage, ePGUCertificateIssueStatement.PhysicalStreet,
                ePGUCertificateIssueStatement.PhysicalHouseNumber, ePGUCertificateIssueStatement.PhysicalBuilding, ePGUCertificateIssueStatement.PhysicalApartmentNumber);
        }
        /// <summary>
        /// Creates one new education document per statement entry, through a DAO on the uow passed
        /// in rather than the one held by this class. A null or empty list adds nothing.
        /// </summary>
        public void AddEducationDocumentsToContext(Examinee examinee, EPGUCertificateIssueStatement ePGUCertificateIssueStatement, UnitOfWorkBase uow)
        {
            if (ePGUCertificateIssueStatement.EPGUEducationDocument != null && ePGUCertificateIssueStatement.EPGUEducationDocument.Count > 0)
                foreach (var item in ePGUCertificateIssueStatement.EPGUEducationDocument)
                {
                    FillEducationDocumentByExamineeAndStatement(new ExamineeEducationDocumentDAO(uow).Create(), examinee, item);
                }
        }

        /// <summary>
        /// Marks each of the examinee's education documents inactive instead of deleting them,
        /// reloading each one by id before changing its flag.
        /// </summary>
        public void RemoveAllEducationDocumentsInExaminee(long examineeId, UnitOfWorkBase uow)
        {
            var examineeEdocDao = new ExamineeEducationDocumentDAO(uow);
            foreach(var item in examineeEdocDao.Get(examineeId))
            {
                examineeEdocDao.GetById(item.Id).IsActive = false;
            }
        }

        /// <summary>
        /// Copies one statement education document onto doc and links it to the examinee both by
        /// reference and by Id.
        /// </summary>
        public static void FillEducationDocumentByExamineeAndStatement(ExamineeEducationDocument doc, Examinee examinee, EPGUEducationDocument item)
        {
            doc.Examinee = examinee;
            doc.Examinee_Id = examinee.Id;
            if (item.Number != null)
            {
                // Splits at the first space: "AB 123456" gives Serie "AB" and Number "123456", and
                // "AB 12 34" gives Number "12 34". With no space the whole value is the Number and
                // Serie is left as it was; a null Number leaves both untouched.
                if (item.Number.IndexOf(" ") != -1)
                {
                    doc.Serie = item.Number.Substring(0, item.Number.IndexOf(" "));
                    doc.Number = item.Number.Substring(item.Number.IndexOf(" ") + 1);
                }
                else
                {
                    doc.Number = item.Number;
                }
            }
            doc.Issued = item.Issued;
            doc.IssueDate = item.IssueDate;
            doc.Categories = item.Categories;
            doc.Qualification = item.Qualifications;
            doc.Type = item.EducationDocumentType;
        }

        /// <summary>
        /// Entries bound to the exam come first, then entries bound to the institution. When an Id
        /// appears in both lists, only its first occurrence is kept.
        /// </summary>
        private List<ExamineeExam> GetByExamOrInstitution(long examId, long? institutionExam_Id, Guid? institutionGuid)
        {
            List<ExamineeExam> listEE = new List<ExamineeExam>();
            List<ExamineeExam> listEEExam = examineeExamDAO.GetExamineeExamByExamId(examId);
            List<ExamineeExam> listEEInstitution = examineeExamDAO.GetExamineeExamByInstitutionId(institutionExam_Id, institutionGuid);
            listEEExam.AddRange(listEEInstitution);
            foreach (var ee in listEEExam)
                if (!listEE.Exists(x => x.Id == ee.Id))
                    listEE.Add(ee);

            return listEE;
        }

        /// <summary>
        /// Used to collect the examinee exams for printing an exam. A null exam raises
        /// ApplicationException instead of reaching the DAOs.
        /// </summary>
        public List<ExamineeExam> GetListListExamineeExam(IS.DaldeNia.Core.Data.Exam exam)
        {
            if (exam == null)
                throw new ApplicationException("Не передан параметр exam для печати");

            return GetByExamOrInstitution(exam.Id, exam.Institution_Id, exam.Institution_Guid);
        }
    }
}
