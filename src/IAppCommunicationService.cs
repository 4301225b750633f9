/*
 * What the e-mail add-in calls on the running IMS (over WCF), and the in-process variant of the
 * image transfer that takes callbacks.
 */
using System.ServiceModel;

namespace IMS
{
    [ServiceContract]
    public interface IAppCommunicationService
    {
        [OperationContract]
        void WakeUp();

        [OperationContract]
        void TransferImage(string fileName);

        [OperationContract]
        void PhoneBridge(string phone, string direction, string status);
    }

    public interface IAppCommunicationServiceAlternate
    {
        void TransferImageWithCallback(string fileName, Common.Constants.RefreshCallbackDelegate refreshMethod = null,
            CustomControls.FMCForm.CancelCallbackDelegate cancelMethod = null);
    }
}
