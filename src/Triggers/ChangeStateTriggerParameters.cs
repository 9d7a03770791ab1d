namespace IxroLor.Data.Triggers;

/// <summary>
/// Параметры триггера изменения состояния.
/// </summary>
public class ChangeStateTriggerParameters : TriggerParameters
{
    /// <summary>
    /// Каким было состояние (строка с числовыми значениями, разделенными \n) до перехода в текущее.
    /// </summary>
    public string StateFrom { get; set; }

    /// <summary>
    /// Какое должно стать состояние (строка с числовыми значениями, разделенными \n) после перехода в текущее.
    /// </summary>
    public string StateTo { get; set; }

    /// <summary>
    /// Время ожидания перехода в новое состояние, перед срабатыванием триггера.
    /// </summary>
    public TimeSpan WaitingTime { get; set; }
}
