/*
 * Holds one ЕПГУ application for a tractor driver certificate: requested categories, theory and
 * practice exam choices, applicant personal and identity data, address parts, medical certificate,
 * an earlier licence and education documents. Program fills one and hands it to ExamineeExamBLL to
 * build an examinee and to list exam types and categories.
 */
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Заявление ЕПГУ на выдачу удостоверения тракториста-машиниста
    /// </summary>
    public class EPGUCertificateIssueStatement
    {
        /// <summary>
        /// The nine category flags are plain bool, so an unset category reads as false.
        /// </summary>
        public bool AI { get; set; }
        public bool AII { get; set; }
        public bool AIII { get; set; }
        public bool AIV { get; set; }
        public bool B { get; set; }
        public bool C { get; set; }
        public bool D { get; set; }
        public bool E { get; set; }
        public bool F { get; set; }
        /// <summary>
        /// The 16 theory flags here and the 10 practice flags below are bool?, so each can be true,
        /// false or null. 26 in all, the same count as the exam types DaldeNiaContext seeds.
        /// </summary>
        public bool? TheoryAI { get; set; }
        public bool? TheoryAII { get; set; }
        public bool? TheoryAIII { get; set; }
        public bool? TheoryAIV { get; set; }
        public bool? TheoryElectricDrive { get; set; }
        public bool? TheoryPDD { get; set; }
        public bool? TheoryBSafeExploitation { get; set; }
        public bool? TheoryBOperationOfCar { get; set; }
        public bool? TheoryCSafeExploitation { get; set; }
        public bool? TheoryCOperationOfCar { get; set; }
        public bool? TheoryDSafeExploitation { get; set; }
        public bool? TheoryDOperationOfCar { get; set; }
        public bool? TheoryESafeExploitation { get; set; }
        public bool? TheoryEOperationOfCar { get; set; }
        public bool? TheoryFSafeExploitation { get; set; }
        public bool? TheoryFOperationOfCar { get; set; }
        public bool? PracticeAI { get; set; }
        public bool? PracticeAII { get; set; }
        public bool? PracticeAIII { get; set; }
        public bool? PracticeAIV { get; set; }
        public bool? PracticeB { get; set; }
        public bool? PracticeC { get; set; }
        public bool? PracticeD { get; set; }
        public bool? PracticeE { get; set; }
        public bool? PracticeF { get; set; }
        public bool? PracticeElectricDrive { get; set; }
        public string Resale { get; set; }
        public string PhysicalSurname { get; set; }
        public string PhysicalFirstname { get; set; }
        public string PhysicalMiddlename { get; set; }
        public DateTime? PhysicalBirthDate { get; set; }
        public string PhysicalBirthplace { get; set; }
        public string PhysicalEmail { get; set; }
        public string PhysicalPhone { get; set; }
        /// <summary>
        /// An int? value, while Examinee stores a long? IdentityDocumentType_Id and
        /// IdentityDocumentType has both an int Code and a long Id.
        /// </summary>
        public int? PhysicalIdentityDocumentType { get; set; }
        public string PhysicalIdentityDocumentNumber { get; set; }
        public string PhysicalIdentityDocumentIssued { get; set; }
        public DateTime? PhysicalIdentityDocumentIssueDate { get; set; }
        public string PhysicalIndex { get; set; }
        /// <summary>
        /// The address arrives split into parts, whereas Examinee keeps a single
        /// RegistrationAddress string.
        /// </summary>
        public string PhysicalRegion { get; set; }
        public string PhysicalRegionDistrict { get; set; }
        public string PhysicalCity { get; set; }
        public string PhysicalVillage { get; set; }
        public string PhysicalStreet { get; set; }
        public string PhysicalHouseNumber { get; set; }
        public string PhysicalBuilding { get; set; }
        public string PhysicalApartmentNumber { get; set; }
        public string MedicalCertificateNumber { get; set; }
        public string MedicalCertificateIssued { get; set; }
        public DateTime? MedicalCertificateIssueDate { get; set; }
        public string SerieDriversLicense { get; set; }
        public string NumberDriversLicense { get; set; }
        public string IssuedDriversLicense { get; set; }
        public DateTime? IssueDateDriversLicense { get; set; }
        /// <summary>
        /// Property and element type share a name. The list stays null unless set; Program sets one
        /// entry.
        /// </summary>
        public List<EPGUEducationDocument> EPGUEducationDocument { get; set; }
    }
}
