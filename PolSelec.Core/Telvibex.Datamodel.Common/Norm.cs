/*
 * Norm adds no members; it carries only the Id inherited from ObjBase.
 */
namespace Telvibex.Datamodel.Common
{
    public class Norm : ObjBase
    {
    }
}
