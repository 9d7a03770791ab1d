/*
 * Holds the outcome of one report task for one object: start and finish times, state, a JSON
 * result in a jsonb column and a flag for empty results.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;

namespace IxroLor.Data;

public class ReportDetail
{
    public Guid Id { get; set; }

    public Guid TaskId { get; set; }

    public int ObjectId { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? FinishDate { get; set; }

    /// <summary>
    /// Computed from FinishDate; it has no setter, so it is not a column.
    /// </summary>
    public bool Done => FinishDate.HasValue;

    public TimeSpan? PostProcessingTime { get; set; }

    public TaskState State { get; set; }

    [Column(TypeName = "jsonb")]
    public string Result { get; set; }

    public bool IsEmptyResult { get; set; }

    public virtual ReportTask Task { get; set; }

    public virtual Unit Unit { get; set; }
}
