/*
 * Holds repeater settings for one accounting unit: protocol, target server, extra parameters and a
 * started flag. Objects are linked to it through ObjectInRepeater rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data;

/// <summary>
/// Таблица с информацией о ретрансляторах.
/// </summary>
public class Repeater : ICloneable
{
    public int Id { get; set; }

    [Required, Column(TypeName = "citext")]
    public string Name { get; set; }

    [Required, Column(TypeName = "citext")]
    public string Protocol { get; set; }

    [Required]
    public string Server { get; set; }

    public string Parameters { get; set; }

    /// <summary>
    /// A stored flag only; nothing in this class acts on it.
    /// </summary>
    public bool Started { get; set; }

    public int AccountingUnitId { get; set; }

    public virtual AccountingUnit AccountingUnit { get; set; }

    /// <summary>
    /// Copies only the scalar columns: the clone's AccountingUnit stays null, and its Objects is a
    /// new empty set.
    /// </summary>
    public Repeater Clone()
    {
        return new Repeater()
        {
            Id = this.Id,
            Name = this.Name,
            Protocol = this.Protocol,
            Server = this.Server,
            Parameters = this.Parameters,
            Started = this.Started,
            AccountingUnitId = this.AccountingUnitId
        };
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }

    public virtual ICollection<ObjectInRepeater> Objects { get; set; } = new HashSet<ObjectInRepeater>();
}
