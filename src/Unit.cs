/*
 * Maps a tracked unit to the Objects table. It carries column comments, a case-insensitive citext
 * name, unique id and type, default sensor codes, icon and active flag, and a database-generated
 * id and timestamps. Navigations tie it to its owner, detector settings, icon, custom fields,
 * sensors, permissions, groups, report schedules and repeaters, and several of them are hidden
 * from System.Text.Json output. CheckValidField derives a flag from the custom fields, and
 * IsDeleted compares the deletion time with the current UTC time.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

/// <summary>
///     Объект мониторинга Глонасса.
/// </summary>
[Table("Objects")]
[Comment("Объект")]
public class Unit
{
    /// <summary>
    ///     Идентификатор объекта.
    /// </summary>
    [Comment("Идентификатор")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    ///     Название объекта.
    /// </summary>
    [Comment("Название")]
    [Required]
    [Column(TypeName = "citext")]
    public string Name { get; set; }

    /// <summary>
    ///     Уникальный идентификатор объекта (зачастую IMEI).
    /// </summary>
    [Comment("Идентификатор IMEI")]
    [Required]
    [Column(TypeName = "citext")]
    public string UniqueId { get; set; }

    /// <summary>
    ///     Идентификатор учётки, владельца объекта.
    /// </summary>
    [Comment("Идентификатор учётной единицы")]
    public int AccountingUnitId { get; set; }

    /// <summary>
    ///     Номер телефона объекта.
    /// </summary>
    [Comment("Номер телефона")]
    public string PhoneNumber { get; set; } = "";

    /// <summary>
    ///     Код датчика заряда аккумулятора.
    /// </summary>
    [Comment("Имя датчика заряда аккумулятора")]
    [Required]
    public string BatterySensor { get; set; } = "battery";

    /// <summary>
    ///     Код датчика уровня сигнала GSM.
    /// </summary>
    [Comment("Имя датчика уровня сигнала GSM")]
    [Required]
    public string GsmSignalSensor { get; set; } = "signal";

    /// <summary>
    ///     Код протокола объекта.
    /// </summary>
    [Comment("Имя протокола")]
    public string CurrentProtocol { get; set; } = "";

    /// <summary>
    ///     Дата и время создания.
    /// </summary>
    [Comment("Дата и время создания")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [JsonPropertyName("created_at")]
    public DateTime CreateDate { get; set; }

    /// <summary>
    ///     Дата и время последнего обновления.
    /// </summary>
    [Comment("Дата и время последнего обновления")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [JsonPropertyName("updated_at")]
    public DateTime UpdateDate { get; set; }

    /// <summary>
    ///     Дата и время удаления.
    ///     <para>Если дата не указана, то объект должен быть активен.</para>
    /// </summary>
    [Comment("Дата и время удаления")]
    [JsonPropertyName("deleted_at")]
    public DateTime? DeleteDate { get; set; }

    /// <summary>
    ///     Тип объекта.
    /// </summary>
    [Comment("Тип объекта")]
    [Column(TypeName = "citext")]
    [JsonPropertyName("unit_type")]
    public string ObjType { get; set; } = "car";

    /// <summary>
    ///     Идентификатор значка.
    /// </summary>
    [Comment("Идентификатор значка")]
    public int IconId { get; set; } = 1;

    /// <summary>
    ///     Является ли объект активным?
    /// </summary>
    [Comment("Является ли объект активным")]
    public bool IsActive { get; set; } = true;

    public virtual AccountingUnit AccountingUnit { get; set; }

    /// <summary>
    /// A newly constructed unit holds default-constructed settings objects here and in
    /// DrainDetectorSettings rather than null.
    /// </summary>
    public virtual RideDetectorSettings RideDetectorSettings { get; set; } = new RideDetectorSettings();

    public virtual DrainDetectorSettings DrainDetectorSettings { get; set; } = new DrainDetectorSettings();

    public virtual ObjectIcon Icon { get; set; }
    /// <summary>
    /// Collections start as empty HashSets, so items can be added to a new unit before it is saved.
    /// </summary>
    public virtual ICollection<CustomField> CustomFields { get; set; } = new HashSet<CustomField>();
    public virtual ICollection<Sensor> Sensors { get; set; } = new HashSet<Sensor>();
    /// <summary>
    ///     Уровни доступа к данному объекту.
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<ObjectPermission> ObjectPermissions { get; set; } = new HashSet<ObjectPermission>();
    /// <summary>
    /// Unlike the private groups, report schedules and repeaters below, this list has no JsonIgnore
    /// and is written to JSON output.
    /// </summary>
    public virtual ICollection<SharedObjectsGroup> SharedGroups { get; set; } = new HashSet<SharedObjectsGroup>();

    [JsonIgnore]
    public virtual ICollection<PrivateObjectsGroup> PrivateGroups { get; set; } = new HashSet<PrivateObjectsGroup>();
    [JsonIgnore]
    public virtual ICollection<ReportSchedule> ReportSchedules { get; set; } = new HashSet<ReportSchedule>();
    [JsonIgnore]
    public virtual ICollection<ObjectInRepeater> Repeaters { get; set; } = new HashSet<ObjectInRepeater>();

    /// <summary>
    /// Доступно ли поле для записи из трекера?
    /// </summary>
    public bool CheckValidField
    {
        get
        {
            // Takes the first custom field whose name equals this property's name, ignoring case
            // under the current culture; with no match the value is null.
            string value = CustomFields
                .Where(x => x.Name.Equals(nameof(CheckValidField), StringComparison.CurrentCultureIgnoreCase))
                .Select(x => x.Value)
                .FirstOrDefault();
            // Null, empty or whitespace text gives false; otherwise Convert.ToBoolean parses it,
            // so "True" or " false " work in any letter case, while text like "1" or "yes" throws
            // FormatException.
            return (!string.IsNullOrWhiteSpace(value) && Convert.ToBoolean(value));
        }
    }

    public bool IsDeleted()
    {
        // A null DeleteDate makes the lifted comparison false, and a future date stays false until
        // it passes. DateTime comparison ignores Kind, so a DeleteDate held in local time is
        // compared as if it were UTC.
        return DeleteDate <= DateTime.UtcNow;
    }
}
