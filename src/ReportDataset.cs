/*
 * Stores one named SQL query that belongs to a report. DatasetId is the name a report template
 * uses for the query, and Sort sets the order of the queries within the report. Table and column
 * names are given explicitly in snake_case, and the Comment attributes become database comments in
 * migrations. Author and CreatedAt are non-nullable, while Editor and UpdatedAt are nullable.
 * MaxLength caps DatasetId at 100 characters and also sets the column length.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

/// <summary>
/// Таблица с датасетами отчетов
/// </summary>
[Table("report_datasets")]
[Comment("Датасеты отчетов")]
public class ReportDataset
{
    /// <summary>
    /// Уникальный идентификатор записи о датасете
    /// </summary>
    [Comment("Идентификатор датасета")]
    [Column("id")]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// Идентификатор отчета, к которому относится данный датасет
    /// </summary>
    [Comment("id отчета")]
    [Column("report_id")]
    [Required]
    public int ReportId { get; set; }
    /// <summary>
    /// Идентификатор датасетов, используемый в шаблонах отчета
    /// </summary>
    [Comment("Идентификатор датасета в шаблоне отчета")]
    [Column("dataset_id")]
    [Required]
    [MaxLength(100)]
    public string DatasetId { get; set; }
    /// <summary>
    /// SQL-запрос для выборки данных
    /// </summary>
    [Comment("SQL-запрос датасета")]
    [Column("sql_query")]
    [Required]
    public string SqlQuery { get; set; }
    /// <summary>
    /// Описание датасета
    /// </summary>
    [Comment("Описание датасета")]
    [Column("description")]
    public string Description { get; set; }
    /// <summary>
    /// Автор датасета
    /// </summary>
    [Comment("id пользователя, создавшего датасет")]
    [Column("author")]
    public int Author { get; set; }
    /// <summary>
    /// Момент создания датасета
    /// </summary>
    [Comment("Дата и время создания")]
    [Column("created_at")]
    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// Идентификатор пользователя, последним изменившего запрос датасета
    /// </summary>
    [Comment("id последнего изменившего датасет пользователя")]
    [Column("editor")]
    public int? Editor { get; set; }
    /// <summary>
    /// Момент последнего изменения запроса датасета
    /// </summary>
    [Comment("Дата и время последнего изменения")]
    [Column("updated_at")]
    public DateTime? UpdatedAt { get; set; }
    /// <summary>
    /// Порядок выполнения датасетов в запросе
    /// </summary>
    [Comment("Порядковый номер датасета (сортировка)")]
    [Column("sort")]
    public int Sort { get; set; }

    /// <summary>
    /// By naming convention, EF Core pairs this navigation with ReportId, which makes ReportId the
    /// foreign key to ReportSettings. Since ReportId is a non-nullable int, the relationship is
    /// required, and each dataset belongs to exactly one report.
    /// </summary>
    public virtual ReportSettings Report { get; set; }
}
