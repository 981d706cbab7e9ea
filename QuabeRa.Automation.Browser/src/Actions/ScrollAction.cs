using System;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Interactions.Internal;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Defines a scroll action.
    /// </summary>
    public class ScrollAction : TouchAction, IAction
    {
        /// <summary>
        /// Offsets are stored as given, with no range check, so negative values are accepted.
        /// </summary>
        private int offsetX;
        private int offsetY;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrollAction"/> class.
        /// </summary>
        /// <param name="touchScreen">The <see cref="ITouchScreen"/> on which to perform the action.</param>
        /// <param name="offsetX">The X offset for the scroll action.</param>
        /// <param name="offsetY">The Y offset for the scroll action.</param>
        public ScrollAction(ITouchScreen touchScreen, int offsetX, int offsetY)
            : this(touchScreen, null, offsetX, offsetY)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrollAction"/> class.
        /// </summary>
        /// <param name="touchScreen">The <see cref="ITouchScreen"/> on which to perform the action.</param>
        /// <param name="actionTarget">The <see cref="ILocatable"/> who holds the
        /// X and Y location information for the action.</param>
        /// <param name="offsetX">The X offset for the scroll action.</param>
        /// <param name="offsetY">The Y offset for the scroll action.</param>
        public ScrollAction(ITouchScreen touchScreen, ILocatable actionTarget, int offsetX, int offsetY)
            : base(touchScreen, actionTarget)
        {
            // The target may be null, as the three-argument constructor passes; Perform then
            // scrolls from the current position.
            this.offsetX = offsetX;
            this.offsetY = offsetY;
        }

        /// <summary>
        /// Performs the scroll action.
        /// </summary>
        public void Perform()
        {
            // Without a target ActionLocation is null, so the scroll has no start coordinates.
            if (this.ActionLocation == null)
            {
                this.TouchScreen.Scroll(this.offsetX, this.offsetY);
                return;
            }

            this.TouchScreen.Scroll(this.ActionLocation, this.offsetX, this.offsetY);
        }
    }
}
