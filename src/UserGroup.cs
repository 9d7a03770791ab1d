/*
 * Maps a user group owned by an accounting unit, with a required case-insensitive name, a
 * description, and a flag marking groups that new users join when they are created. The group
 * links many-to-many to users and to resource sets. The resource-set list is left out of
 * System.Text.Json output, while the users and the owner are not.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace IxroLor.Data;

/// <summary>
///     Группа пользователей.
///     <para>Созданы для формирования доступных групп ресурсов.</para>
///     <para>Две существующие кодовые группы "Администраторы" и "Стандартные" данные неизменны и сохраняют специальные функции, присущие данным ролям.</para>
/// </summary>
[Comment("Группа пользователей")]
public class UserGroup
{
    /// <summary>
    ///     Идентификатор.
    /// </summary>
    [Comment("Идентификатор")]
    public int Id { get; set; }

    /// <summary>
    ///     Название.
    /// </summary>
    [Comment("Название")]
    [Required]
    [Column(TypeName = "citext")]
    public string Name { get; set; }

    /// <summary>
    ///     Описание.
    /// </summary>
    [Comment("Описание")]
    public string Description { get; set; }

    /// <summary>
    ///     Добавлять ли в группу новых пользователей (при их создании).
    /// </summary>
    [Comment("Добавлять ли в группу новых пользователей при их создании")]
    public bool AddNewUsers { get; set; }

    /// <summary>
    ///     Идентификатор учётной единицы, владельца группы.
    /// </summary>
    [Comment("Идентификатор учётной единицы")]
    public int AccountingUnitId { get; set; }

    /// <summary>
    /// Starts as an empty set, so members can be added to a new group before it is saved.
    /// </summary>
    public virtual ICollection<AspNetUser> Users { get; set; } = new HashSet<AspNetUser>();

    /// <summary>
    ///     Группы ресурсов, доступные данной группе.
    /// </summary>
    [JsonIgnore]
    public virtual ICollection<ResourcesSet> ResourcesSets { get; set; } = new HashSet<ResourcesSet>();

    public virtual AccountingUnit AccountingUnit { get; set; }
}
