namespace IS.DaldeNia.Core.Configuration
{
    /// <summary>
    /// Настройка отображения формы: используется ли и с каким значением
    /// </summary>
    public class ExamDisplayFormSetting
    {
        public bool IsUsed { get; set; }
        public string Value { get; set; }
    }
}
