/*
 * Maps a user of the system, the row that permissions, groups, locators, schedules and logs point
 * to through an int UserId.
 */
namespace IxroLor.Data;

/// <summary>
///     Пользователь.
/// </summary>
public class AspNetUser
{
    public int Id { get; set; }

    public string UserName { get; set; }
}
