/*
 * Each row pairs a protocol id and a change time with a sensor's name before and after the change
 * and its new data type. The row holds no sensor id or navigation, only these names.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

/// <summary>
/// История изменений датчиков протокола
/// </summary>
[Table("sensor_history")]
[Comment("История изменений датчиков протокола")]
public class SensorHistory
{
    /// <summary>
    /// Id is the primary key by EF Core naming convention.
    /// </summary>
    [Column("id")]
    [Comment("Идентификатор записи")]
    public int Id { get; set; }

    [Column("protocol_id")]
    [Required]
    [Comment("Идентификатор протокола")]
    public int ProtocolId { get; set; }

    /// <summary>
    /// This column is not database-generated, so the caller must set CreatedAt. If it is left at
    /// default(DateTimeOffset), that value is stored, because Required does not reject a value
    /// type's default.
    /// </summary>
    [Column("created_at")]
    [Required]
    [Comment("Дата и время изменения")]
    public DateTimeOffset CreatedAt { get; set; }

    [Column("old_name")]
    [Comment("Прежнее наименование датчика")]
    public string OldName { get; set; }

    [Column("new_name")]
    [Comment("Новое наименование датчика")]
    public string NewName { get; set; }

    [Column("new_data_type")]
    [Comment("Новый тип данных")]
    public string NewDataType { get; set; }
}
