using System.Collections.Generic;

namespace QuabeRa.Activities.Common
{
    /// <summary>
    /// A named value a criteria text takes in place of its {Name} placeholder
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// The parameters of a criteria text
    /// </summary>
    public class ParameterList : List<Parameter>
    {
    }
}
