/*
 * Holds a text tag for icons. Tags and icons link many-to-many through each side's collection, and
 * the icon list is hidden from JSON.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class ObjectIconTag
{
    public int Id { get; set; }

    [Required, Column(TypeName = "citext")]
    public string Text { get; set; }

    [JsonIgnore]
    public virtual ICollection<ObjectIcon> Icons { get; set; } = new HashSet<ObjectIcon>();
}
