using System;
using QuabeRa.Activities.Common.Enums;

namespace QuabeRa.Activities.Common.Attributes
{
    /// <summary>
    /// The name of an activity in the workflow designer's toolbox and the group it is listed in
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public ActivityAttribute(string name)
        {
            Name = name;
        }

        public ActivityAttribute(string name, ActivityGroupEnum.GroupName group)
        {
            Name = name;
            Group = group;
        }

        public string Name { get; private set; }

        public ActivityGroupEnum.GroupName Group { get; private set; }
    }
}
