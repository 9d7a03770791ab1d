/*
 * Maps one named custom field of a tracked object; Unit.CheckValidField reads its Name and Value.
 */
namespace IxroLor.Data;

/// <summary>
///     Произвольное поле объекта.
/// </summary>
public class CustomField
{
    public int Id { get; set; }

    public int ObjectId { get; set; }

    public string Name { get; set; }

    public string Value { get; set; }
}
