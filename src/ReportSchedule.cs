/*
 * Holds one user's recurring report request: report type, cron string, JSON parameters, period,
 * e-mail and file type. It links to its objects and its tasks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data;

public class ReportSchedule
{
    public int Id { get; set; }

    public int UserId { get; set; }

    public int ReportType { get; set; }

    public string CronSchedule { get; set; }

    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public DateTime CreateDate { get; set; }

    /// <summary>
    /// Identity means the value is generated on add only, so EF Core does not read a new UpdateDate
    /// back after an update.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public DateTime UpdateDate { get; set; }

    [Column(TypeName = "jsonb")]
    public string Parameters { get; set; }

    public ReportPeriodType PeriodType { get; set; }

    public int PeriodValue { get; set; }

    public string Email { get; set; }

    /// <summary>
    /// MaxLength(4) limits both the column and validation to four characters.
    /// </summary>
    [MaxLength(4)]
    public string FileType { get; set; }

    public int AccountingUnitId { get; set; }

    public virtual AspNetUser User { get; set; }

    public virtual AccountingUnit AccountingUnit { get; set; }

    public bool IsEnabled { get; set; } = true;

    public virtual ICollection<ReportTask> Tasks { get; set; } = new HashSet<ReportTask>();

    public virtual ICollection<Unit> Objects { get; set; } = new HashSet<Unit>();
}
