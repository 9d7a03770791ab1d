/*
 * Pairs a protocol name, compared case-insensitively as citext, with its port. The Display names
 * label both fields in forms.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

public class ProtocolSettings
{
    [Required, Column(TypeName = "citext"), Display(Name = "Протокол")]
    public string Name { get; set; }

    [Display(Name = "Порт")]
    public int Port { get; set; }
}
