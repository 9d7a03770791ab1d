/*
 * Numbers the user roles from 1 to 7: a global administrator, accounting-unit administrators,
 * viewers, tracker command senders, message importers, locator clients and SnowRoadsAdmin. No
 * member has the value zero, so default(UserRoles) matches none of them.
 */
namespace IxroLor.Data;

public enum UserRoles
{
    /// <summary>
    /// Администратор.
    /// </summary>
    Administrator = 1,

    /// <summary>
    /// Администратор учетной записи.
    /// </summary>
    AccountingUnitAdministrator = 2,

    /// <summary>
    /// Наблюдатель.
    /// </summary>
    Viewer = 3,

    /// <summary>
    /// Имеет право отправлять команды устройствам.
    /// </summary>
    TrackerCommandSender = 4,

    /// <summary>
    /// Имеет право сохранять данные в бд из Receiver.
    /// </summary>
    MessageImporter = 5,

    /// <summary>
    /// Пользователь/Клиент.
    /// </summary>
    Locator = 6,

    /// <summary>
    /// Начальник ЗС.
    /// </summary>
    SnowRoadsAdmin = 7
}
