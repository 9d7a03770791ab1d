using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

/// <summary>
/// Таблица с описанием типов данных датчиков для протоколов
/// </summary>
[Table("protocol_data_types")]
[Comment("Справочник типов данных датчиков для протоколов")]
public class ProtocolDataType
{
    /// <summary>
    /// Идентификатор протокола
    /// </summary>
    [Comment("Идентификатор протокола")]
    [Column("protocol_id")]
    [Required]
    public int ProtocolId { get; set; }
    /// <summary>
    /// Наименование датчика
    /// </summary>
    [Comment("Наименование датчика")]
    [Column("sensor_name")]
    [Required]
    public string SensorName { get; set; }
    /// <summary>
    /// Общее для всех протоколов имя датчика
    /// </summary>
    [Comment("Стандартизованное для всех протоколов наименование датчика")]
    [Column("common_name")]
    public string CommonName { get; set; }
    /// <summary>
    /// Тип данных
    /// </summary>
    [Comment("Тип данных")]
    [Column("data_type")]
    [Required]
    public string DataType { get; set; }
    /// <summary>
    /// Хранится ли в отдельном столбце
    /// </summary>
    [Comment("Если true, то для датчика создается отдельный столбец. Если false, то значения записывается в столбец для редко используемых датчиков")]
    [Column("is_column")]
    public bool IsColumn { get; set; }
    /// <summary>
    /// Способ кодирования данных
    /// </summary>
    [Comment("Способ упаковки данных")]
    [Column("encoding_type")]
    public int EncodingType { get; set; }
    /// <summary>
    /// Описание датчика
    /// </summary>
    [Comment("Описание датчика")]
    [Column("description")]
    public string Description { get; set; }
}
