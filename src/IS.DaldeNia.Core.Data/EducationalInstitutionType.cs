namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Тип учебного заведения
    /// </summary>
    public class EducationalInstitutionType
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
