namespace QuabeRa.Activities.Common.Enums
{
    public class ActivityGroupEnum
    {
        /// <summary>
        /// The toolbox groups of the activities
        /// </summary>
        public enum GroupName
        {
            API,
            Import,
            Utilities
        }
    }
}
