/*
 * Tracks progress for one object within a repeater task, for example 3 processed days out of
 * TotalDays 10.
 */
namespace IxroLor.Data;

public class RepeaterTaskDetail
{
    public int Id { get; set; }

    public int ObjectId { get; set; }

    public int MessagesSent { get; set; }

    public int ProcessedDays { get; set; }

    public int TotalDays { get; set; }

    public int RepeaterTaskId { get; set; }
}
