/*
 * Describes one icon cell in a sprite sheet. X and Y pick the cell, and the computed members turn
 * them into pixel offsets and a sheet name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class ObjectIcon
{
    public int Id { get; set; }

    [Column(TypeName = "citext"), Required]
    public string Name { get; set; }

    /// <summary>
    /// Порядковый номер иконки по горизонтали в изображении
    /// (координата на самом изображении)
    /// </summary>
    public byte X { get; set; }

    /// <summary>
    /// Порядковый номер иконки по вертикали в изображении
    /// (координата на самом изображении)
    /// </summary>
    public byte Y { get; set; }

    [Required, JsonIgnore]
    public byte[] Image { get; set; }

    [JsonIgnore]
    public int? AccountingUnitId { get; set; }

    [JsonIgnore]
    public virtual AccountingUnit AccountingUnit { get; set; }

    /// <summary>
    /// Get-only members have no setter, so EF Core conventions don't map them to columns. Every
    /// cell is 64 pixels.
    /// </summary>
    public int Size => 64;

    /// <summary>
    /// For example, X = 3 gives 3 × 64 = 192, and the largest byte X gives 255 × 64 = 16320.
    /// </summary>
    [JsonIgnore]
    public int XCoord => X * Size;

    [JsonIgnore]
    public int YCoord => Y * Size;

    /// <summary>
    /// A null unit gives "common", and unit 5 gives "au5".
    /// </summary>
    public string IconFile => IsCommon ? "common" : $"au{AccountingUnitId}";

    public bool IsCommon => !AccountingUnitId.HasValue;

    public virtual ICollection<ObjectIconTag> Tags { get; set; } = new HashSet<ObjectIconTag>();
}
