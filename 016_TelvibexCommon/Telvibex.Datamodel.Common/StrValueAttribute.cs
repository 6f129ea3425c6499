namespace Telvibex.Datamodel.Common
{
    using System;

    [AttributeUsage(AttributeTargets.Field)]
    public class StrValueAttribute : Attribute
    {
        public StrValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
