/*
 * Maps one saved report in report_settings. It stores a name and description, the group it sits
 * in, an optional standard report number, jsonb launch and display settings, a DevExpress layout
 * template, and author and editor ids with creation, change and deletion times. Group is the
 * navigation to the ReportGroups row, and GroupId carries its key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

[Table("report_settings")]
[Comment("Настроенные отчеты")]
public class ReportSettings
{
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [Comment("Идентификатор шаблона отчета")]
    [Column("id")]
    public int Id { get; set; }

    [Required]
    [Comment("Название (краткое) отчета")]
    [Column("name", TypeName = "citext")]
    public string Name { get; set; }

    [Comment("Текстовое описание отчета")]
    [Column("description")]
    public string Description { get; set; }

    /// <summary>
    /// GroupId is a non-nullable int, so every saved report must name a group.
    /// </summary>
    [Comment("id группы отчетов")]
    [Column("group_id")]
    public int GroupId { get; set; }

    [Comment("id учетной единицы")]
    [Column("accounting_unit_id")]
    public int? AccountingUnitId { get; set; }

    [Comment("Номер стандартного отчета (если привязан к стандартному)")]
    [Column("std_report")]
    public int? StdReport { get; set; }

    /// <summary>
    /// Both jsonb columns hold raw JSON text in a string. PostgreSQL rejects text that is not valid
    /// JSON when the row is written.
    /// </summary>
    [Comment("Настройки параметров запуска отчета")]
    [Column("launch_settings", TypeName = "jsonb")]
    public string LaunchSettings { get; set; }

    [Comment("Настройки отображения отчета")]
    [Column("widgets_settings", TypeName = "jsonb")]
    public string WidgetsSettings { get; set; }

    [Comment("Шаблон для DevExpress")]
    [Column("repx")]
    public string RepX { get; set; }

    [Comment("id пользователя, создавшего отчет")]
    [Column("author")]
    public int Author { get; set; }

    /// <summary>
    /// EF Core treats this column as generated on insert. When CreatedAt is left at its default,
    /// the database supplies the time and EF reads it back.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [Comment("Дата и время создания")]
    [Column("created_at")]
    public DateTime CreatedAt { get; set; }

    [Comment("id последнего изменившего отчет пользователя")]
    [Column("editor")]
    public int? Editor { get; set; }

    [Comment("Дата и время последнего изменения")]
    [Column("updated_at")]
    public DateTime? UpdatedAt { get; set; }

    [Comment("Дата и время удаления")]
    [Column("deleted_at")]
    public DateTime? DeletedAt { get; set; }

    /// <summary>
    /// EF Core pairs this navigation with GroupId by naming convention.
    /// </summary>
    public virtual ReportGroups Group { get; set; }
}
