using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

/// <summary>
/// Таблица с описанием приложений HARVI
/// </summary>
[Table("harvi_app")]
[Comment("Справочник сервисов HARVI и их настройки")]
public class HarviApp
{
    /// <summary>
    /// Идентификатор приложения
    /// </summary>
    [Comment("Идентификатор приложения")]
    [Column("id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// Наименование приложения
    /// </summary>
    [Comment("Название приложения (контейнера)")]
    [Required]
    [Column("app_name")]
    public string Name { get; set; }
    /// <summary>
    /// Имя топика в Kafka
    /// </summary>
    [Comment("Имя топика в Kafka")]
    [Required]
    [Column("topic_name")]
    public string TopicName { get; set; }
    /// <summary>
    /// Идентификатор протокола
    /// </summary>
    [Comment("Идентификатор протокола")]
    [Column("protocol_id")]
    public int ProtocolId { get; set; }
    /// <summary>
    /// Настройки приложения
    /// </summary>
    [Comment("Настройки приложения в формате JSON")]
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
