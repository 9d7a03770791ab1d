/*
 * Holds optional message filters for a trigger: nullable speed and altitude bounds, where null
 * leaves that bound unset, plus an ignition flag. Instances hang off TriggerParameters.Filters.
 */
namespace IxroLor.Data.Triggers
{
    public class FilterParameters
    {
        /// <summary>
        /// Скорость должна было быть хотя бы такой, чтобы данные записались.
        /// </summary>
        public float? MinSpeed { get; set; }
        /// <summary>
        /// Нижняя граница высоты.
        /// </summary>
        public float? MinAlt { get; set; }
        /// <summary>
        /// Верхняя граница высоты.
        /// </summary>
        public float? MaxAlt { get; set; }
        /// <summary>
        /// Зажигание было включено.
        /// </summary>
        public bool HasIgnition { get; set; }
    }
}
