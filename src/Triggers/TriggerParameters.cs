/*
 * Common trigger settings that the trigger-specific settings classes inherit: an optional
 * time-zone offset, a flag to raise on all messages that is off by default, optional message text,
 * and filters.
 */
namespace IxroLor.Data.Triggers;

/// <summary>
/// <para>Параметры триггера.</para>
/// <para>Описание свойств не содержит триггер-специфичных свойств.</para>
/// </summary>
public class TriggerParameters
{
    public TimeSpan? TimeZone { get; set; }
    public bool RaiseOnAllMessages { get; set; } = false;
    public string? MessageText { get; set; }
    /// <summary>
    /// Фильтрация сообщений разных протоколов по атрибутам.
    /// </summary>
    public FilterParameters Filters { get; set; }
}
