namespace IxroLor.Data;

/// <summary>
/// Привязка пользователя к локатору.
/// </summary>
public class UserLocator
{
    /// <summary>
    /// Id пользователя/клиента.
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// Id локатора.
    /// </summary>
    public int LocatorId { get; set; }

    /// <summary>
    /// Когда была последняя авторизация пользователя в локаторе.
    /// </summary>
    public DateTime? LastLoginDateTime { get; set; }

    /// <summary>
    /// Вход в локатор запрещён для пользователя?
    /// </summary>
    public bool IsBlocked { get; set; }

    /// <summary>
    /// Пользователь.
    /// </summary>
    public virtual AspNetUser User { get; set; }

    /// <summary>
    /// Локатор.
    /// </summary>
    public virtual AspNetUser Locator { get; set; }
}
