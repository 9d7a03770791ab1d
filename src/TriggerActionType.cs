namespace IxroLor.Data;

/// <summary>
/// Тип действия триггера.
/// </summary>
public enum TriggerActionType
{
    /// <summary>
    /// Вывести на экран пользователя.
    /// </summary>
    SendUI = 1,

    /// <summary>
    /// Выслать это пользователю на адрес почты.
    /// </summary>
    SendEmail = 2,

    /// <summary>
    /// Отправить HTTP запрос.
    /// </summary>
    Webhook=3
}
