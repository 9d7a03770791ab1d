/*
 * Grants permission flags from a subject to a target. The subject is a user, a user group or a
 * resources set, and the target is a single object or a shared objects group. All five ids are
 * nullable, and nothing in this class requires or limits which of them are filled; each id has a
 * matching navigation property.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace IxroLor.Data;

/// <summary>
/// The Comment attribute becomes the table comment in migrations. Permissions has the same int form
/// that Permission.PermissionCode returns, so new Permission(code) can read its flags.
/// </summary>
[Comment("Разрешение на доступ пользователей к объектам")]
public class ObjectPermission
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    [Comment("Идентификатор")]
    public int Id { get; set; }
    /// <summary>
    /// Идентификатор пользователя
    /// </summary>
    [Comment("Идентификатор пользователя")]
    public int? UserId { get; set; }
    /// <summary>
    /// Идентификатор группы пользователей
    /// </summary>
    [Comment("Идентификатор группы пользователей")]
    public int? UserGroupId { get; set; }
    /// <summary>
    /// Идентификатор набора ресурсов
    /// </summary>
    [Comment("Идентификатор набора ресурсов")]
    public int? ResourcesSetId { get; set; }
    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    [Comment("Идентификатор объекта")]
    public int? ObjectId { get; set; }
    /// <summary>
    /// Идентификатор группы объектов
    /// </summary>
    [Comment("Идентификатор группы объектов")]
    public int? ObjectGroupId { get; set; }
    /// <summary>
    /// Флаги разрешений
    /// </summary>
    [Comment("Флаги разрешений")]
    public int Permissions { get; set; }
    /// <summary>
    /// Пользователь
    /// </summary>
    public virtual AspNetUser User { get; set; }
    /// <summary>
    /// Группа пользователей
    /// </summary>
    public virtual UserGroup UserGroup { get; set; }
    /// <summary>
    /// Набор ресурсов
    /// </summary>
    public virtual ResourcesSet ResourcesSet { get; set; }
    /// <summary>
    /// Объект
    /// </summary>
    public virtual Unit Object { get; set; }
    /// <summary>
    /// Группа объектов
    /// </summary>
    public virtual SharedObjectsGroup SharedObjectsGroup { get; set; }
}
