// Stand-in for DevExpress XAF: a notification message.
namespace DevExpress.ExpressApp
{
    public class MessageOptions
    {
        public string Message { get; set; }
    }
}
