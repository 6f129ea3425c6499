/*
 * Attribute allowed on fields only, constructed with one string argument.
 */
namespace Telvibex.Datamodel.Common
{
    using System;

    [AttributeUsage(AttributeTargets.Field)]
    public class StrValueAttribute : Attribute
    {
        public StrValueAttribute(string value)
        {
        }
    }
}
