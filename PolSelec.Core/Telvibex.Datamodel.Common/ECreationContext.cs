/*
 * Origin of an object: undefined, from the database, or from the user.
 */
namespace Telvibex.Datamodel.Common
{
    public enum ECreationContext
    {
        Undefined,
        Database,
        User
    }
}
