/*
 * Holds a user's named group of tracked objects. UserId and User are left out of JSON, so a
 * serialized group shows its id, name and objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class PrivateObjectsGroup
{
    public int Id { get; set; }

    [JsonIgnore]
    public int UserId { get; set; }

    [Column(TypeName = "citext"), Required]
    public string Name { get; set; }

    [JsonIgnore]
    public virtual AspNetUser User { get; set; }

    public virtual ICollection<Unit> Objects { get; set; } = new HashSet<Unit>();
}
