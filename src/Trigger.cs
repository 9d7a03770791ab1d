/*
 * Holds one alert trigger: its type, enabled flag, owning accounting unit, a case-insensitive
 * citext name and a JSON settings string stored in a jsonb column, plus navigations to its bound
 * units and its actions. Clone builds a new Trigger from the same core values, instant flag, audit
 * fields and owner reference, with a fresh Objects list. The ICloneable form returns that same
 * result typed as object.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

/// <summary>
/// Триггер.
/// </summary>
public class Trigger : ICloneable
{
    /// <summary>
    /// Идентификатор триггера.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Название триггера.
    /// </summary>
    [Column(TypeName = "citext")]
    public string Name { get; set; }

    /// <summary>
    /// Тип триггера.
    /// </summary>
    public TriggerType Type { get; set; }

    /// <summary>
    /// Триггер доступен?
    /// </summary>
    public bool IsEnabled { get; set; } = true;

    /// <summary>
    /// Параметры триггера. Формат json - модель TriggerParameters.
    /// </summary>
    [Column(TypeName = "jsonb")]
    public string Settings { get; set; }

    /// <summary>
    /// Id учетки, владельца триггера.
    /// </summary>
    public int AccountingUnitId { get; set; }

    /// <summary>
    /// Не сохраняет, только возвращает из БД.
    /// </summary>
    [JsonIgnore]
    public virtual AccountingUnit AccountingUnit { get; set; }

    /// <summary>
    /// Не сохраняет, только возвращает из БД.
    /// </summary>
    public virtual ICollection<TriggerObject> Objects { get; set; } = new HashSet<TriggerObject>();

    /// <summary>
    /// Не сохраняет, только возвращает из БД.
    /// </summary>
    public virtual ICollection<TriggerAction> Actions { get; set; } = new HashSet<TriggerAction>();

    /// <summary>
    /// Бесшовная отправка.
    /// </summary>
    public bool IsInstant { get; set; }

    public string CreatedBy { get; set; }
    public string UpdatedBy { get; set; }
    public DateTimeOffset? CreatedAt { get; set; }
    public DateTimeOffset? UpdatedAt { get; set; }

    #region ICloneable impl

    /// <summary>
    /// Shallow copy: the list is new, but its TriggerObject items and the AccountingUnit are the
    /// same instances. Changing a link through the clone therefore changes it in the original,
    /// while adding or removing links in the clone's list does not.
    /// </summary>
    public Trigger Clone()
    {
        return new Trigger
        {
            Id = Id,
            Name = Name,
            Type = Type,
            IsEnabled = IsEnabled,
            Settings = Settings,
            AccountingUnitId = AccountingUnitId,
            AccountingUnit = AccountingUnit,
            IsInstant = IsInstant,
            CreatedBy = CreatedBy,
            UpdatedBy = UpdatedBy,
            CreatedAt = CreatedAt,
            UpdatedAt = UpdatedAt,
            Objects = new List<TriggerObject>(Objects),
        };
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    #endregion
}
