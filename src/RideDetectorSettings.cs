/*
 * Holds trip-detection settings for a tracked object and is mapped onto the Objects table. Every
 * new instance starts with the defaults set here: detection by GPS speed or by coordinates,
 * thresholds for satellites, speed, parking time, point gap, ride time and ride distance, a GPS
 * sensor name, message-gap and GPS-failure limits, and optional altitude bounds. Two settings are
 * neither stored nor written to JSON. Clone copies all fifteen properties into a fresh instance.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

[Table("Objects")]
public class RideDetectorSettings
{
    [Display(Name = nameof(Type))]
    [Required]
    [Comment("Определить с помощью: 0 - GPS-скорость, 1 - GPS-координаты")]
    public int Type { get; set; }

    /// <summary>
    /// The default of 2 means a point needs at least two satellites under the rule this field sets.
    /// </summary>
    [Display(Name = nameof(MinSatelliteCount))]
    [Required]
    [Comment("Минимальное количество спутников")]
    public int MinSatelliteCount { get; set; } = 2;

    [Display(Name = nameof(MinSpeed))]
    [Required]
    [Comment("Минимальная скорость движения, км/ч")]
    public float MinSpeed { get; set; } = 1f;

    [Display(Name = nameof(MaxSpeed))]
    [Comment("Максимальная скорость движения, км/ч")]
    public float? MaxSpeed { get; set; }

    /// <summary>
    /// 5 * 60 gives 300 seconds, so the default minimum parking time is five minutes.
    /// </summary>
    [Display(Name = nameof(MinParkingTimeSeconds))]
    [Required]
    [Comment("Минимальное время стоянки, секунд")]
    public int MinParkingTimeSeconds { get; set; } = 5 * 60;

    /// <summary>
    /// The default is 10000 metres, which is 10 km between neighbouring track points.
    /// </summary>
    [Display(Name = nameof(MaxTrackPointsDistance))]
    [Required]
    [Comment("Максимальное расстояние между точками трека, метров")]
    public int MaxTrackPointsDistance { get; set; } = 10000;

    [Display(Name = nameof(MinRideTimeSeconds))]
    [Required]
    [Comment("Минимальное время поездки, секунд")]
    public int MinRideTimeSeconds { get; set; } = 60;

    [Display(Name = nameof(MinRideDistance))]
    [Required]
    [Comment("Минимальное расстояние поездки, метров")]
    public int MinRideDistance { get; set; } = 100;

    [Display(Name = nameof(GpsSensorName))]
    [Required]
    [Comment("Имя GPS-сенсора")]
    public string GpsSensorName { get; set; } = "Статус gps";

    /// <summary>
    /// The default of 1800 seconds is 30 minutes. Sensor.MaxMessageTimeSeconds reads this value
    /// through the object.
    /// </summary>
    [Display(Name = nameof(MaxMessageTimeSeconds))]
    [Required]
    [Comment("Максимальное время между сообщениями, секунд")]
    public int MaxMessageTimeSeconds { get; set; } = 1800;

    /// <summary>
    /// This field is in minutes while its neighbours are in seconds. The default of 5 equals 300
    /// seconds.
    /// </summary>
    [Display(Name = nameof(GpsFailTresholdMinutes))]
    [Required]
    [Comment("Интервал детектирования недоступности GPS, минут")]
    public int GpsFailTresholdMinutes { get; set; } = 5;

    /// <summary>
    /// Because this property is neither mapped nor serialized, an instance loaded by EF Core or
    /// read from JSON always starts at 10 minutes. Only code that sets it in memory can change it,
    /// and Clone carries that value over.
    /// </summary>
    [Display(Name = nameof(MaxTimeGPSFailRemove))]
    [NotMapped]
    [JsonIgnore]
    public TimeSpan MaxTimeGPSFailRemove { get; set; } = TimeSpan.FromMinutes(10);

    /// <summary>
    /// Like MaxTimeGPSFailRemove, this flag lives only in memory, so a loaded or deserialized
    /// instance starts at true.
    /// </summary>
    [Display(Name = nameof(ClearSingleZeroMessage))]
    [NotMapped]
    [JsonIgnore]
    public bool ClearSingleZeroMessage { get; set; } = true;

    [Display(Name = nameof(MinAltitude))]
    [Comment("Минимальная высота над уровнем моря, метров")]
    public int? MinAltitude { get; set; }

    [Display(Name = nameof(MaxAltitude))]
    [Comment("Максимальная высота над уровнем моря, метров")]
    public int? MaxAltitude { get; set; }

    /// <summary>
    /// The copy shares no mutable state with the original: GpsSensorName is an immutable string and
    /// the remaining fields are value types.
    /// </summary>
    public RideDetectorSettings Clone()
    {
        return new RideDetectorSettings
        {
            Type = Type,
            MinSatelliteCount = MinSatelliteCount,
            MinSpeed = MinSpeed,
            MaxSpeed = MaxSpeed,
            MinParkingTimeSeconds = MinParkingTimeSeconds,
            MaxTrackPointsDistance = MaxTrackPointsDistance,
            MinRideTimeSeconds = MinRideTimeSeconds,
            MinRideDistance = MinRideDistance,
            GpsSensorName = GpsSensorName,
            MaxMessageTimeSeconds = MaxMessageTimeSeconds,
            GpsFailTresholdMinutes = GpsFailTresholdMinutes,
            MinAltitude = MinAltitude,
            MaxAltitude = MaxAltitude,
            MaxTimeGPSFailRemove = MaxTimeGPSFailRemove,
            ClearSingleZeroMessage = ClearSingleZeroMessage
        };
    }
}
