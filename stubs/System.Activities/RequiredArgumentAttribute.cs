// Stand-in for Windows Workflow (System.Activities): the attribute marking a required argument.
namespace System.Activities
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }
}
