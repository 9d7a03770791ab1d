/*
 * Log row that holds a copy of a repeater's fields, with a one-character operation code and the id
 * of the user who made the edit. It refers to the repeater only by RepeaterId and has no
 * navigation property. EditorName is NotMapped, so it is not a column, and EF Core neither saves
 * nor loads it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace IxroLor.Data;

public class RepeaterLog
{
    public int Id { get; set; }

    /// <summary>
    /// Generated on add, like ObjectLog's Timestamp, but as a DateTimeOffset, so the value keeps
    /// its offset.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public DateTimeOffset Timestamp { get; set; }

    /// <summary>
    /// Операция, произведённая над объектом
    /// </summary>
    public char Operation { get; set; }

    /// <summary>
    /// Идентификатор окна мониторинга ретрансляции
    /// </summary>
    public int RepeaterId { get; set; }

    /// <summary>
    /// Название окна мониторинга ретрансляции
    /// </summary>
    [Required, Column(TypeName = "citext")]
    public string Name { get; set; }

    /// <summary>
    /// Протокол
    /// </summary>
    [Required, Column(TypeName = "citext")]
    public string Protocol { get; set; }

    /// <summary>
    /// Сервер протокола
    /// </summary>
    [Required]
    public string Server { get; set; }

    /// <summary>
    /// Дополнительные параметры
    /// </summary>
    public string Parameters { get; set; }

    /// <summary>
    /// Запущен ли ретранслятор
    /// </summary>
    public bool Started { get; set; }

    /// <summary>
    /// Идентификатор подразделения
    /// </summary>
    public int AccountingUnitId { get; set; }

    /// <summary>
    /// Идентификатор последнего пользователя, который изменял запись
    /// </summary>
    public int? EditorId { get; set; }

    /// <summary>
    /// Имя последнего пользователя, который изменял запись
    /// </summary>
    [NotMapped]
    public string EditorName { get; set; }
}
