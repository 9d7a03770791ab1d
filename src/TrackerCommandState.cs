using Newtonsoft.Json.Converters;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

/// <summary>
///     Состояния команды.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
[Newtonsoft.Json.JsonConverter(typeof(StringEnumConverter))]
public enum TrackerCommandState
{
    /// <summary>
    ///     Команда создана.
    /// </summary>
    Created,

    /// <summary>
    ///     Команда в процессе выполнения.
    /// </summary>
    InProgress,

    /// <summary>
    ///     Команда выполнена успешно.
    /// </summary>
    Completed,

    /// <summary>
    ///     Команда отменена.
    /// </summary>
    Cancelled,

    /// <summary>
    ///     Истекло время ожидания ответа на команду.
    /// </summary>
    Timeout,

    /// <summary>
    ///     Команда выполнялась с ошибкой.
    /// </summary>
    Error
}
