/*
 * Names a group of objects within one accounting unit and links it to many Unit objects and object
 * permissions. All three navigations are hidden from JSON, so a serialized group shows only its
 * id, unit id and name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class SharedObjectsGroup
{
    public int Id { get; set; }

    public int AccountingUnitId { get; set; }

    [Required]
    [Column(TypeName = "citext")]
    public string Name { get; set; }

    [JsonIgnore]
    public virtual AccountingUnit AccountingUnit { get; set; }

    [JsonIgnore]
    public virtual ICollection<Unit> Objects { get; set; } = new HashSet<Unit>();

    [JsonIgnore]
    public virtual ICollection<ObjectPermission> ObjectPermissions { get; set; } = new HashSet<ObjectPermission>();
}
