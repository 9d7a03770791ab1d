namespace IxroLor.Data.Triggers;
/// <summary>
/// Параметры списка геозон, вычисляемого запросом.
/// </summary>
public class GeofenceTriggerParameters : TriggerParameters
{
    /// <summary>
    /// Id триггера геозоны, привязанного к реальному списку геозон.
    /// </summary>
    public int GeofenceId { get; set; }
}
