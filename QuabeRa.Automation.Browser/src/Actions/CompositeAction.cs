using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OpenQA.Selenium.Interactions;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Class defines a composite action that is a series of individual actions.
    /// </summary>
    public class CompositeAction : IAction
    {
        /// <summary>
        /// Adds an action to the list of actions to be performed.
        /// </summary>
        /// <param name="action"><see cref="IAction"/> to be added to the list of actions to be performed.</param>
        /// <returns>A <see cref="CompositeAction"/> containing the actions to be performed.</returns>
        public CompositeAction AddAction(IAction action)
        {
            // Returning this allows chained AddAction calls. Duplicates are kept and run once per
            // addition.
            this.actionsList.Add(action);
            return this;
        }

        /// <summary>
        /// Gets a <see cref="System.Collections.Generic.List{T}"/> of <see cref="IAction"/> objects
        /// representing the underlying actions contained within this composite.
        /// </summary>
        public List< IAction> ActionList
        {
            // This is the live list, not a copy, so changes made through it change what Perform
            // runs.
            get { return actionsList; }
        }

        #region IAction Members

        /// <summary>
        /// Performs the composite sequence of actions.
        /// </summary>
        public void Perform()
        {
            // Actions run in insertion order. If one throws, the rest are skipped, and an empty
            // list does nothing.
            foreach (IAction action in this.actionsList)
            {
                action.Perform();
            }
        }

        #endregion

        private List<IAction> actionsList = new List<IAction>();
    }
}
