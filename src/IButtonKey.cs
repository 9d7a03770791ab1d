/*
 * Describes an iButton key, stored both as decimal and as hexadecimal text, that belongs to an
 * accounting unit and can sit in a key group through GroupId. The text columns use citext, so
 * PostgreSQL compares names and key strings without regard to case.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

public class IButtonKey : ICloneable
{
    public int Id { get; set; }

    [Column(TypeName = "citext"), Required]
    public string Name { get; set; }

    [Column(TypeName = "citext"), Required]
    public string DecimalKey { get; set; }

    [Column(TypeName = "citext"), Required]
    public string HexadecimalKey { get; set; }

    public int AccountingUnitId { get; set; }

    public int? GroupId { get; set; }

    public virtual AccountingUnit AccountingUnit { get; set; }

    [ForeignKey("GroupId")]
    [JsonIgnore]
    public virtual IButtonKeyGroup KeyGroup { get; set; }

    /// <summary>
    /// Makes a shallow copy: the clone shares the same AccountingUnit and KeyGroup objects with the
    /// source.
    /// </summary>
    public IButtonKey Clone()
    {
        return new IButtonKey
        {
            Id = this.Id,
            Name = this.Name,
            DecimalKey = this.DecimalKey,
            HexadecimalKey = this.HexadecimalKey,
            AccountingUnitId = this.AccountingUnitId,
            GroupId = this.GroupId,
            AccountingUnit = this.AccountingUnit,
            KeyGroup = this.KeyGroup
        };
    }

    object ICloneable.Clone()
    {
        return this.Clone();
    }
}
