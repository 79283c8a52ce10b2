/*
 * A BackgroundWorker that also carries a NavisionGrid, a flag for whether the object type changed
 * and a CommunicationError flag, so whoever handles its events can read them from the worker. The
 * three are plain read-write properties over private fields. The constructor sets the grid and the
 * type flag, while CommunicationError starts false until a caller sets it.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using selsanex.NavObjectEditor.Class;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditorLibrary;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Threading
{
    public class BackgroundWorkerClientLoading : BackgroundWorker
    {
        private NavisionGrid navisionGrid;
        private bool navObjectTypeChanged;
        /// <summary>
        /// Defaults to false; only the property setter changes it.
        /// </summary>
        private bool communicationError;

        public NavisionGrid NavisionGrid
        {
            get 
            {
                return this.navisionGrid;
            }
            set
            {
                this.navisionGrid = value;
            }
        }

        public bool NavObjectTypeChanged
        {
            get
            {
                return this.navObjectTypeChanged;
            }
            set
            {
                this.navObjectTypeChanged = value;
            }
        }

        public bool CommunicationError
        {
            get 
            {
                return this.communicationError;
            }
            set
            {
                this.communicationError = value;
            }
        }

        /// <summary>
        /// The base BackgroundWorker settings stay at their defaults, and no work handler is
        /// attached here.
        /// </summary>
        public BackgroundWorkerClientLoading(NavisionGrid navisionGrid, bool navObjectTypeChanged) 
            : base()
        {
            this.navisionGrid = navisionGrid;
            this.navObjectTypeChanged = navObjectTypeChanged;
        }
    }
}
