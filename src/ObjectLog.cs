/*
 * Holds one change-log row for a tracked object. Each row has a one-character operation code, the
 * object's id, its main fields and dates, sensor names, protocol, type and icon. It also holds a
 * flat copy of the object's ride detector and drain detector settings, with each setting in its
 * own column named with its group prefix. The class declares no navigation property, so a row
 * refers to its object only by ObjectId.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

public class ObjectLog
{
    public int Id { get; set; }

    /// <summary>
    /// Marked as generated on add: EF Core leaves it out of the INSERT while it holds the default
    /// value, and reads the database value back afterwards.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public DateTime Timestamp { get; set; }

    /// <summary>
    /// Операция, произведённая над объектом
    /// </summary>
    public char Operation { get; set; }

    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    public int ObjectId { get; set; }

    /// <summary>
    /// Название объекта
    /// </summary>
    [Required, Column(TypeName = "citext")]
    public string Name { get; set; }

    /// <summary>
    /// Уникальный номер объекта
    /// </summary>
    [Required, Column(TypeName = "citext")]
    public string UniqueId { get; set; }

    /// <summary>
    /// Номер телефона
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// Идентификатор подразделения
    /// </summary>
    public int AccountingUnitId { get; set; }

    /// <summary>
    /// Дата создания объекта
    /// </summary>
    public DateTime CreateDate { get; set; }

    /// <summary>
    /// Дата последнего изменения объекта
    /// </summary>
    public DateTime UpdateDate { get; set; }

    /// <summary>
    /// Дата удаления объекта
    /// </summary>
    public DateTime? DeleteDate { get; set; }

    /// <summary>
    /// Обозначение датчика уровня заряда аккумулятора
    /// </summary>
    [Required]
    public string BatterySensor { get; set; }

    /// <summary>
    /// Обозначение датчика уровня сигнала GSM
    /// </summary>
    [Required]
    public string GsmSignalSensor { get; set; }

    /// <summary>
    /// Протокол объекта
    /// </summary>
    public string CurrentProtocol { get; set; }

    /// <summary>
    /// Тип объекта
    /// </summary>
    [Column(TypeName = "citext")]
    public string ObjType { get; set; }

    /// <summary>
    /// Идентификатор иконки объекта
    /// </summary>
    public int IconId { get; set; }

    #region Свойства детектора поездок

    /// <summary>
    /// Stored as a plain int; no enum is attached to it in this class.
    /// </summary>
    public int RideDetectorSettings_Type { get; set; }

    public int RideDetectorSettings_MinSatelliteCount { get; set; }

    public float RideDetectorSettings_MinSpeed { get; set; }

    /// <summary>
    /// Nullable, unlike MinSpeed, so a row can hold no upper speed bound at all.
    /// </summary>
    public float? RideDetectorSettings_MaxSpeed { get; set; }

    /// <summary>
    /// The unit is seconds, as the suffix says; 300 means five minutes.
    /// </summary>
    public int RideDetectorSettings_MinParkingTimeSeconds { get; set; }

    /// <summary>
    /// Integer distance limit between neighbouring track points.
    /// </summary>
    public int RideDetectorSettings_MaxTrackPointsDistance { get; set; }

    public int RideDetectorSettings_MinRideTimeSeconds { get; set; }

    public int RideDetectorSettings_MinRideDistance { get; set; }

    public string RideDetectorSettings_GpsSensorName { get; set; }

    /// <summary>
    /// An age limit in seconds for messages, stored apart from the drain detector's setting of the
    /// same name.
    /// </summary>
    public int RideDetectorSettings_MaxMessageTimeSeconds { get; set; }

    /// <summary>
    /// Given in minutes, unlike the other time settings in this group, which are in seconds.
    /// </summary>
    public int RideDetectorSettings_GpsFailTresholdMinutes { get; set; }

    /// <summary>
    /// This bound and MaxAltitude are both nullable, so either altitude limit can be absent.
    /// </summary>
    public int? RideDetectorSettings_MinAltitude { get; set; }

    public int? RideDetectorSettings_MaxAltitude { get; set; }

    #endregion


    #region Свойства детектора сливов/заправок

    /// <summary>
    /// Глубина сортировки для выявления значимых показаний уровней
    /// </summary>
    public int DrainDetectorSettings_DepthCount { get; set; }

    /// <summary>
    /// Объем слива
    /// </summary>
    public int DrainDetectorSettings_DrainVolume { get; set; }

    /// <summary>
    /// Продолжительность остановки при сливе
    /// </summary>
    public int DrainDetectorSettings_DrainMinStopSeconds { get; set; }

    /// <summary>
    /// Объем заправки
    /// </summary>
    public int DrainDetectorSettings_FillVolume { get; set; }

    /// <summary>
    /// Продолжительность остановки при заправке
    /// </summary>
    public int DrainDetectorSettings_FillMinStopSeconds { get; set; }

    /// <summary>
    /// Время актуальности сообщения
    /// </summary>
    public int DrainDetectorSettings_MaxMessageTimeSeconds { get; set; }

    /// <summary>
    /// Учитывать ли совершаемые автомобилем поездки
    /// </summary>
    public bool DrainDetectorSettings_UseRideDetector { get; set; }

    /// <summary>
    /// Допустимость заправок во время поездки
    /// </summary>
    public bool DrainDetectorSettings_AllowFillsInRides { get; set; }

    /// <summary>
    /// Норма расхода топлива
    /// </summary>
    public double DrainDetectorSettings_DrainNorm { get; set; }

    #endregion

    /// <summary>
    /// Объект активен
    /// </summary>
    public bool IsActive { get; set; } = true;
}
