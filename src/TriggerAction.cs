/*
 * Holds one action run by a trigger: its kind, a JSON settings string in a jsonb column and the
 * owning trigger's id, with TriggerId and the Trigger navigation left out of System.Text.Json
 * output. Clone returns a new instance with the same field values, sharing the same Trigger object
 * rather than copying it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

/// <summary>
/// Действие триггера.
/// </summary>
public class TriggerAction : ICloneable
{
    /// <summary>
    /// Идентификатор действия.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Id триггера, владельца действия.
    /// </summary>
    [JsonIgnore]
    public int TriggerId { get; set; }

    /// <summary>
    /// Тип действия.
    /// </summary>
    public TriggerActionType ActionType { get; set; }

    /// <summary>
    /// Параметры действия. Формат json - модель TriggerActionSettings.
    /// </summary>
    [Column(TypeName = "jsonb")]
    public string Settings { get; set; }

    /// <summary>
    /// Не сохраняет, только возвращает из БД.
    /// </summary>
    [JsonIgnore]
    public virtual Trigger Trigger { get; set; }

    #region ICloneable impl

    public TriggerAction Clone()
    {
        return new TriggerAction
        {
            Id = Id,
            TriggerId = TriggerId,
            ActionType = ActionType,
            Settings = Settings,
            Trigger = Trigger,
        };
    }

    /// <summary>
    /// Satisfies ICloneable while the public Clone keeps its typed result.
    /// </summary>
    object ICloneable.Clone()
    {
        return Clone();
    }
    #endregion
}
