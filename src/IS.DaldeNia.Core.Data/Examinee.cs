/*
 * An examinee with login data, personal, identity, medical and licence details, links to
 * institution, inspectorate and group, and a list of education documents. Program creates one
 * through ExamineeBLL and another from an ЕПГУ statement, and prints Number, Login and Group_Id
 * without setting them itself.
 */
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Экзаменуемый
    /// </summary>
    public class Examinee
    {
        public long Id { get; set; }
        public long? ExamClient_Id { get; set; }
        public long? Inspectorate_Id { get; set; }
        public long? Group_Id { get; set; }
        public long? Number { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// The given name, between the surname in FirstName and the patronymic in LastName.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Отчество
        /// </summary>
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthPlace { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// One string, whereas EPGUCertificateIssueStatement sends region, district, city, village,
        /// street, house, building and apartment separately.
        /// </summary>
        public string RegistrationAddress { get; set; }
        public long? IdentityDocumentType_Id { get; set; }
        public string IdentityDocumentNumber { get; set; }
        public string IdentityDocumentIssued { get; set; }
        public DateTime? IdentityDocumentIssueDate { get; set; }
        public string MedicalCertificateNumber { get; set; }
        public string MedicalCertificateIssued { get; set; }
        public DateTime? MedicalCertificateIssueDate { get; set; }
        public string DriverLicenseSerie { get; set; }
        public string DriverLicenseNumber { get; set; }
        public string DriverLicenseIssued { get; set; }
        public DateTime? DriverLicenseIssueDate { get; set; }
        public bool IsActive { get; set; }
        public bool Blocked { get; set; }
        public long? Inspection_Id { get; set; }
        /// <summary>
        /// Starts as an empty list, so Count and foreach work on a new object: Program reads Count
        /// for saved examinees and iterates the list for the statement examinee.
        /// </summary>
        public List<ExamineeEducationDocument> EducationDocuments { get; set; } = new List<ExamineeEducationDocument>();
    }
}
