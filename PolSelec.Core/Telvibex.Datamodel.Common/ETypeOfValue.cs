/*
 * Kind of a value: undefined, numeric, or text.
 */
namespace Telvibex.Datamodel.Common
{
    public enum ETypeOfValue
    {
        Undefined,
        Number,
        Text
    }
}
