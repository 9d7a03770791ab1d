namespace IxroLor.Data.Triggers;

/// <summary>
/// Параметры триггера срабатывания бинарных датчиков.
/// </summary>
public class BinarySensorEventTriggerParameters : TriggerSensorParameters
{
    /// <summary>
    /// Минимальное время срабатывания датчика.
    /// </summary>
    public int MinTimeSeconds { get; set; }

    /// <summary>
    /// Интервал между повторными отправками.
    /// </summary>
    public TimeSpan SendTimeInverval { get; set; }
}
