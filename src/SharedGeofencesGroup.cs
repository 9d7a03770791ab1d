/*
 * Names a group of geofences within one accounting unit. The name is citext, so it compares
 * without regard to case. The unit link is hidden from JSON, while the geofence list is
 * serialized.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class SharedGeofencesGroup
{
    public int Id { get; set; }

    public int AccountingUnitId { get; set; }

    [Required]
    [Column(TypeName = "citext")]
    public string Name { get; set; }

    [JsonIgnore]
    public virtual AccountingUnit AccountingUnit { get; set; }

    public virtual ICollection<Geofence> Geofences { get; set; } = new HashSet<Geofence>();
}
