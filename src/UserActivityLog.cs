using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace IxroLor.Data;

/// <summary>
/// Лог действий пользователя.
/// </summary>
[Table("UserActivity", Schema = "log")]
public class UserActivityLog
{
    /// <summary>
    /// Идентификатор записи.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// Идентификатор пользователя.
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// Временная метка действия.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public DateTime Timestamp { get; set; }

    /// <summary>
    /// Тип действия.
    /// </summary>
    [Required]
    public UserActivityType ActivityType { get; set; }

    /// <summary>
    /// Текстовое описание действия.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Пользователь.
    /// <para>Не используется для сохранения в БД.</para>
    /// </summary>
    public virtual AspNetUser User { get; set; }
}
