/*
 * Stores one required sensor schema string per object. ObjectId is the key, so each object has at
 * most one row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

public class ObjectsSensorsSchema
{
    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    [Key]
    public int ObjectId { get; set; }

    /// <summary>
    /// Схема датчиков объекта
    /// </summary>
    [Required]
    public string Schema { get; set; }

    /// <summary>
    /// Объект
    /// </summary>
    public virtual Unit Object { get; set; }
}
