/*
 * Holds a named group of iButton keys within one accounting unit. The unit is hidden from JSON,
 * while the keys are serialized with the group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class IButtonKeyGroup : ICloneable
{
    public int Id { get; set; }

    [Column(TypeName = "citext"), Required]
    public string Name { get; set; }

    public int AccountingUnitId { get; set; }

    [JsonIgnore]
    public virtual AccountingUnit AccountingUnit { get; set; }

    public virtual ICollection<IButtonKey> Keys { get; set; } = new HashSet<IButtonKey>();

    /// <summary>
    /// The clone gets a separate fixed-size array holding the same key objects, so later changes to
    /// the source's Keys set don't reach it.
    /// </summary>
    public IButtonKeyGroup Clone()
    {
        return new IButtonKeyGroup()
        {
            Id = this.Id,
            Name = this.Name,
            AccountingUnitId = this.AccountingUnitId,
            AccountingUnit = this.AccountingUnit,
            Keys = this.Keys.ToArray()
        };
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }
}
