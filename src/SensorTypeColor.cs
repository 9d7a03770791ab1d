/*
 * Stores the colour chosen for one sensor type within one accounting unit.
 */
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data;

public class SensorTypeColor
{
    public int AccountingUnitId { get; set; }
    [Required]
    public string SensorType { get; set; }
    public string Color { get; set; }
}
