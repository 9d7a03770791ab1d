/*
 * Maps one report group in report_groups: a name, an optional parent group id, an optional
 * accounting unit id, a sort position and a deletion time. The parent is held only as a plain id,
 * with no navigation property. The DeleteDate property is stored in the deleted_at column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

[Table("report_groups")]
[Comment("Группы отчетов")]
public class ReportGroups
{
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [Comment("Идентификатор группы")]
    [Column("id")]
    public int Id { get; set; }

    [Required]
    [Comment("Название группы")]
    [Column("name", TypeName = "citext")]
    public string Name { get; set; }

    [Comment("id родительской группы")]
    [Column("parent_group")]
    public int? ParentGroup { get; set; }

    [Comment("id учетной единицы")]
    [Column("accounting_unit_id")]
    public int? AccountingUnitId { get; set; }

    [Comment("Порядковый номер внутри группы верхнего уровня")]
    [Column("sort")]
    public int? Sort { get; set; }

    [Comment("Дата и время удаления")]
    [Column("deleted_at")]
    public DateTime? DeleteDate { get; set; }
}
