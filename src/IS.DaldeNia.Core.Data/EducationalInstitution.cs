/*
 * An institution tied to an inspectorate; EducationalInstitutionViewDAO filters on Inspectorate_Id
 * when the query supplies one.
 */
namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Учебное заведение инспекции
    /// </summary>
    public class EducationalInstitution
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long? Inspectorate_Id { get; set; }
    }
}
