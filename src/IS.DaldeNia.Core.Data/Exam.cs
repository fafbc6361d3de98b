/*
 * A protocol record with nullable links to inspectorate and inspector, their names copied in as
 * text, and number, date, status and place.
 */
using System;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Экзамен (протокол экзаменационной комиссии)
    /// </summary>
    public class Exam
    {
        public long Id { get; set; }
        public long? Inspectorate_Id { get; set; }
        public string InspectorateName { get; set; }
        public string InspectorFIO { get; set; }
        public string InspectorPost { get; set; }
        public long? Inspector_Id { get; set; }
        public DateTime? ProtocolDate { get; set; }
        /// <summary>
        /// ExamDAO.GetExamNumber formats numbers as region-inspectorate-count: region 50, code 0,
        /// no earlier protocols that year gives "50-00-1".
        /// </summary>
        public string ProtocolNumber { get; set; }
        public string Status { get; set; }
        public long? ExamClient_Id { get; set; }
        public string ExamPlace { get; set; }
        public long? Inspection_Id { get; set; }
        public long? Institution_Id { get; set; }
        public Guid? Institution_Guid { get; set; }
    }
}
