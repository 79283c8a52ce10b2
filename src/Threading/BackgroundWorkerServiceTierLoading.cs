/*
 * Carries the inputs of one background load, namely a service tier address, a company, a name and
 * a collection to fill, on a BackgroundWorker that allows cancellation and progress reports. It
 * adds no work of its own and only stores the values passed to its constructor.
 */
using System.ComponentModel;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
namespace selsanex.NavObjectEditor.Threading
{
    public class BackgroundWorkerServiceTierLoading : BackgroundWorker
    {
        private string _company;
        private string _name;
        private string _serviceTierUrl;
        private NavObjectCollection _filledList;
        public string ServiceTierUrl { get { return _serviceTierUrl; } set { _serviceTierUrl = value; } }
        public string Company { get { return _company; } set { _company = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public NavObjectCollection FilledList { get { return _filledList; } set { _filledList = value; } }
        public BackgroundWorkerServiceTierLoading(string serviceTierUrl, string company, string threadName, NavObjectCollection filledList)
        {
            // Without these two flags, CancelAsync and ReportProgress throw
            // InvalidOperationException.
            WorkerSupportsCancellation = true;
            WorkerReportsProgress = true;
            ServiceTierUrl = serviceTierUrl;
            Company = company;
            Name = threadName;
            FilledList = filledList;
        }
    }
}
