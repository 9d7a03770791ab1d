/*
 * Tracks one report run for a user. It records the report type, creation, start and finish times,
 * a state, jsonb parameters and result, and an optional post-processing time. A run may belong to
 * a schedule and holds a collection of detail rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class ReportTask
{
    public Guid Id { get; set; }
    public int UserId { get; set; }
    public int ReportType { get; set; }

    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    [JsonPropertyName("created_at")]
    public DateTime CreateDate { get; set; }

    [JsonPropertyName("started_at")]
    public DateTime? StartDate { get; set; }

    [JsonPropertyName("finished_at")]
    public DateTime? FinishDate { get; set; }

    /// <summary>
    /// Done has no setter, so EF Core does not map it to a column. It is true as soon as FinishDate
    /// has a value, whatever State holds.
    /// </summary>
    [JsonPropertyName("is_done")]
    public bool Done => FinishDate.HasValue;

    public TimeSpan? PostProcessingTime { get; set; }

    public TaskState State { get; set; }

    [Column(TypeName = "jsonb")]
    public string Parameters { get; set; }

    [Column(TypeName = "jsonb")]
    public string Result { get; set; }

    public int? ScheduleId { get; set; }
    public virtual ReportSchedule Schedule { get; set; }
    /// <summary>
    /// The collection starts as an empty HashSet, so it is never null on a new instance.
    /// </summary>
    public virtual ICollection<ReportDetail> Details { get; set; } = new HashSet<ReportDetail>();
}
