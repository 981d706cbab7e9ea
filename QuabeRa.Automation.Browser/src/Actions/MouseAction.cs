using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Interactions.Internal;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Defines a basic mouse action.
    /// </summary>
    public class MouseAction : WebDriverAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MouseAction"/> class.
        /// </summary>
        /// <param name="mouse">The mouse which performs the action.</param>
        /// <param name="target">The target of the mouse action.</param>
        public MouseAction(IMouse mouse, ILocatable target)
            : base(target)
        {
            this.mouse = mouse;
        }

        /// <summary>
        /// Gets the <see cref="ICoordinates"/> representing the location
        /// of the target for the mouse and touch actions.
        /// </summary>
        protected ICoordinates ActionLocation
        {
            // A null target yields null coordinates rather than throwing.
            get { if (this.ActionTarget == null) { return null; } else { return this.ActionTarget.Coordinates; } }
        }

        /// <summary>
        /// Gets the <see cref="IMouse"/> to be used when performing mouse actions.
        /// </summary>
        protected IMouse Mouse
        {
            get { return this.mouse; }
        }

        /// <summary>
        /// Moves the mouse to the <see cref="ICoordinates"/> at which this action will take place.
        /// </summary>
        protected void MoveToLocation()
        {
            // With no location the pointer is not moved and stays where it is.
            if (this.ActionLocation != null)
            {
                this.mouse.MouseMove(this.ActionLocation);
            }
        }

        private IMouse mouse;
    }
}
