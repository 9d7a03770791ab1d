/*
 * Join row that pairs an object id with a private objects group id.
 */
namespace IxroLor.Data
{
    public class ObjectPrivateObjectsGroup
    {
        public int ObjectsId { get; set; }

        public int PrivateGroupsId { get; set; }
    }
}
