/*
 * Holds a user's named group of geofences. The owner id and user are hidden from JSON, so a
 * serialized group carries only its id, name and geofences.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class PrivateGeofencesGroup
{
    public int Id { get; set; }

    [JsonIgnore]
    public int UserId { get; set; }

    [Column(TypeName = "citext"), Required]
    public string Name { get; set; }

    [JsonIgnore]
    public virtual AspNetUser User { get; set; }

    public virtual ICollection<Geofence> Geofences { get; set; } = new HashSet<Geofence>();
}
