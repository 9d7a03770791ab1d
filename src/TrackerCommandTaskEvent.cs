/*
 * Ties a command template and a user to a timestamp, an optional cancel time and a state. It holds
 * a collection of tracker command tasks. User is kept out of JSON, while Template and Tasks are
 * serialized.
 */
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class TrackerCommandTaskEvent
{
    public int Id { get; set; }
    public int TemplateId { get; set; }
    public DateTime Timestamp { get; set; }
    public int UserId { get; set; }
    public DateTime? CancelTime { get; set; }
    public TrackerCommandState State { get; set; }
    public virtual TrackerCommandTaskTemplate Template { get; set; }
    
    [JsonIgnore]
    public virtual AspNetUser User { get; set; }
    public virtual ICollection<TrackerCommandTask> Tasks { get; set; } = new HashSet<TrackerCommandTask>();
}
