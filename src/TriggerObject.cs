using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

/// <summary>
/// Модель таблицы с объектами для триггера.
/// </summary>
[Table("ObjectTrigger")]
public class TriggerObject
{
    /// <summary>
    /// Id триггера.
    /// </summary>
    [Column("TriggersId")]
    [JsonIgnore]
    public int TriggerId { get; set; }

    /// <summary>
    /// Id объекта.
    /// </summary>
    [Column("ObjectsId")]
    [JsonPropertyName("id")]
    public int ObjectId { get; set; }

    /// <summary>
    /// Триггер, к которому TriggerObject привязан.
    /// </summary>
    [JsonIgnore]
    public virtual Trigger Trigger { get; set; }

    /// <summary>
    /// Объект, к которому TriggerObject привязан.
    /// </summary>
    [JsonIgnore]
    public virtual Unit Object { get; set; }
}
