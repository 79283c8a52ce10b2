/*
 * Bundles a grid function, the function to run after it, a DoWork handler, a result and optional
 * extra parameters; the constructor sets each one, and private setters leave them read-only
 * outside this class.
 */
using System.ComponentModel;

namespace selsanex.NavObjectEditor.Threading
{
    public class BackgroundWorkerResultObject
    {
        public NavisionGridFunctions FunctionName { get; private set; }

        public NavisionGridFunctions FollowingFunction { get; private set; }

        public BackgroundWorkerResult BgwResult { get; private set; }

        public DoWorkEventHandler DoWorkEventHandler { get; private set; }

        /// <summary>
        /// Stays null when the constructor is called without its last argument.
        /// </summary>
        public object[] AdditionalParams { get; private set; }

        public BackgroundWorkerResultObject(NavisionGridFunctions functionName, NavisionGridFunctions followingFunction,
            DoWorkEventHandler handler, BackgroundWorkerResult bgwResult, object[] additionalParams = null)
        {
            FunctionName = functionName;
            FollowingFunction = followingFunction;
            BgwResult = bgwResult;
            DoWorkEventHandler = handler;
            AdditionalParams = additionalParams;
        }
    }
}
