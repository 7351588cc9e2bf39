using System.ServiceModel;

namespace sytevel.WV.GUI.Communication.Contract
{
    /// <summary>
    /// What a second start of the program asks of the instance already running.
    /// </summary>
    [ServiceContract]
    public interface ILocalCommunication
    {
        [OperationContract]
        void OpenFile(string path);
    }
}
