namespace IxroLor.Data.Triggers;

/// <summary>
/// Параметры триггера потери координат.
/// </summary>
public class LostCoordsTriggerParameters : TriggerParameters
{
    /// <summary>
    /// Время, на которое теряются координаты.
    /// </summary>
    public int Interval { get; set; }
}
