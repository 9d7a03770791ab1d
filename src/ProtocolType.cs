using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

/// <summary>
/// Таблица с описанием протоколов
/// </summary>
[Table("protocol_types")]
[Comment("Справочник типов протоколов и их настроек")]
public class ProtocolType
{
    /// <summary>
    /// Идентификатор протокола
    /// </summary>
    [Comment("Идентификатор протокола")]
    [Column("id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// Наименование протокола
    /// </summary>
    [Comment("Название протокола")]
    [Required]
    [Column("protocol_name")]
    public string Name { get; set; }
    /// <summary>
    /// Остальные настройки протокола
    /// </summary>
    [Comment("Настройки протокола в формате JSON")]
    [Column("settings", TypeName = "json")]
    public string Settings { get; set; }
    /// <summary>
    /// Время и дата создания
    /// </summary>
    [Comment("Дата/время создания")]
    [Column("created_at")]
    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// Время и дата удаления
    /// </summary>
    [Comment("Дата/время удаления")]
    [Column("deleted_at")]
    public DateTime? DeletedAt { get; set; }
}
