/*
 * Maps a sensor configured on a tracked object and exposes it through IObjectSensor. A sensor has
 * an expression with optional bounds, a type, a unit, display settings and a set of X/Y points in
 * Function. Each of the interface members ObjectName, MaxMessageTimeSeconds and ObjectSensors
 * reads through the Object navigation, so Object must be loaded first. MaxMessageTimeSeconds also
 * needs the object's RideDetectorSettings, and ObjectSensors needs its Sensors. Clone builds a
 * detached copy and can reset the ids to 0.
 */
using IxroLor.Calculation.Abstractions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

public class Sensor : IObjectSensor
{
    public int Id { get; set; }

    [Required]
    [Column(TypeName = "citext")]
    public string Name { get; set; }

    /// <summary>
    /// ObjectId and Object are both left out of JSON, so a serialized sensor does not name its
    /// object.
    /// </summary>
    [JsonIgnore]
    public int ObjectId { get; set; }

    [Required]
    public string Expression { get; set; }

    public double? Min { get; set; }
    public double? Max { get; set; }

    [Required]
    [JsonPropertyName("sensor_type")]
    public string Type { get; set; } = "нетипизированный";

    [JsonPropertyName("default_visible")]
    public bool IsShowed { get; set; }

    [JsonPropertyName("measurement_unit")]
    public string Unit { get; set; }

    public string DisplayExpression { get; set; }
    public string Format { get; set; }
    public string Color { get; set; }

    public bool ShowInChart { get; set; } = true;

    public bool SaveLastValidValue { get; set; }

    public DateTimeOffset CreatedAt { get; set; }

    public DateTimeOffset? DeletedAt { get; set; }

    public virtual ICollection<SensorsFunctionItem> Function { get; set; } = new HashSet<SensorsFunctionItem>();

    IEnumerable<ISensorsFunctionItem> IObjectSensor.Function => Function.Cast<ISensorsFunctionItem>();

    [JsonIgnore]
    public virtual Unit Object { get; set; }

    public Sensor Clone(bool copyIds = true)
    {
        // When copyIds is false, Id and ObjectId become 0 in the copy.
        var result = new Sensor
        {
            Id = copyIds ? Id : 0,
            Name = Name,
            ObjectId = copyIds ? ObjectId : 0,
            Expression = Expression,
            Min = Min,
            Max = Max,
            IsShowed = IsShowed,
            Type = Type,
            Unit = Unit,
            DisplayExpression = DisplayExpression,
            Format = Format,
            Color = Color,
            ShowInChart = ShowInChart,
            SaveLastValidValue = SaveLastValidValue
        };

        // Добавляем все ветви функции
        var function = new List<SensorsFunctionItem>();
        // Every function point is cloned with the same copyIds flag. With copyIds false, each
        // point's SensorId is also 0.
        function.AddRange(Function.Select(x => x.Clone(copyIds)));
        result.Function = function;

        // The copy keeps the Object reference only when ids are copied, so a zeroed ObjectId is
        // never paired with the old object.
        result.Object = copyIds ? Object : null;

        return result;
    }

    /// <summary>
    /// If Object is null, reading this member throws a NullReferenceException.
    /// </summary>
    string IObjectSensor.ObjectName => Object.Name;

    int IObjectSensor.MaxMessageTimeSeconds => Object.RideDetectorSettings.MaxMessageTimeSeconds;

    /// <summary>
    /// Object.Sensors is copied into an array at the moment this property is read. Later changes to
    /// that collection are not seen through the returned sequence.
    /// </summary>
    IEnumerable<IObjectSensor> IObjectSensor.ObjectSensors =>
        new LazyEnumerable<IObjectSensor>(Object.Sensors.ToArray());
}
