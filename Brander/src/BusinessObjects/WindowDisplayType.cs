/*
 * Chooses which window a layout or static brand entry belongs to.
 */
namespace Brander.BusinessObjects
{
    public enum WindowDisplayType
    {
        Software = 0,
        Form,
    }
}
