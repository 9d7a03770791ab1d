/*
 * Holds the drain and fill detection settings of a tracked object and is stored with it in the
 * Objects table, as the DrainDetectorSettings_* columns that ObjectLog copies.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

[Table("Objects")]
public class DrainDetectorSettings
{
    /// <summary>
    /// Глубина сортировки для выявления значимых показаний уровней
    /// </summary>
    public int DepthCount { get; set; }

    /// <summary>
    /// Объем слива
    /// </summary>
    public int DrainVolume { get; set; }

    /// <summary>
    /// Продолжительность остановки при сливе
    /// </summary>
    public int DrainMinStopSeconds { get; set; }

    /// <summary>
    /// Объем заправки
    /// </summary>
    public int FillVolume { get; set; }

    /// <summary>
    /// Продолжительность остановки при заправке
    /// </summary>
    public int FillMinStopSeconds { get; set; }

    /// <summary>
    /// Время актуальности сообщения
    /// </summary>
    public int MaxMessageTimeSeconds { get; set; }

    /// <summary>
    /// Учитывать ли совершаемые автомобилем поездки
    /// </summary>
    public bool UseRideDetector { get; set; }

    /// <summary>
    /// Допустимость заправок во время поездки
    /// </summary>
    public bool AllowFillsInRides { get; set; }

    /// <summary>
    /// Норма расхода топлива
    /// </summary>
    public double DrainNorm { get; set; }
}
