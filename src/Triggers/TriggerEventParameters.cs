/*
 * Describes a trigger event with its time, unit id and name, speed and coordinates.
 * GetEventParameters returns these as a new dictionary keyed by property name, with the unit name
 * also under "ObjectName" as the TriggerType templates name it, and subclasses call it before
 * adding their own keys.
 */
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data.Triggers;

public class TriggerEventParameters
{
    public DateTime Timestamp { get; set; }
    public int UnitId { get; set; }
    public string UnitName { get; set; }
    public float? Speed { get; set; }
    private double? lat;
    /// <summary>
    /// A coordinate of exactly 0 is stored as null and reaches the dictionary as a null value.
    /// </summary>
    public double? Lat { get => lat; set { lat = value == 0d ? null : value; } }
    private double? lon;
    public double? Lon { get => lon; set { lon = value == 0d ? null : value; } }

    public virtual Dictionary<string, object> GetEventParameters()
    {
        return new Dictionary<string, object>
        {
                ["Timestamp"] = Timestamp,
                ["UnitId"] = UnitId,
                ["UnitName"] = UnitName,
                ["ObjectName"] = UnitName,
                ["Speed"] = Speed,
                ["Lat"] = Lat,
                ["Lon"] = Lon
        };
    }
}
