/*
 * Stand-in for the e-mail add-in, written for this project: calls the running IMS's
 * AppCommunicationService over net.tcp (the host that a user's XanPortOverride opens).
 *   mono AddinClient.exe PORT|ADDRESS WakeUp | TransferImage FILE | PhoneBridge PHONE DIRECTION STATUS
 * A PORT is made into net.tcp://127.0.0.1:PORT/<user name>/AppCommunicationService.
 */
using System;
using System.IO;
using System.ServiceModel;

namespace IMS
{
    // The same contract as IMS.IAppCommunicationService in IMS (same name and namespace).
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

    public static class AddinClient
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AddinClient.exe PORT|ADDRESS WakeUp | TransferImage FILE | PhoneBridge PHONE DIRECTION STATUS");
                return 2;
            }
            string address = args[0].Contains("://") ? args[0]
                : string.Format("net.tcp://127.0.0.1:{0}/{1}/AppCommunicationService", args[0], Environment.UserName);
            var binding = new NetTcpBinding { SendTimeout = TimeSpan.FromMinutes(10) };
            var factory = new ChannelFactory<IAppCommunicationService>(binding, address);
            var service = factory.CreateChannel();
            switch (args[1])
            {
                case "WakeUp":
                    service.WakeUp();
                    break;
                case "TransferImage":
                    service.TransferImage(Path.GetFullPath(args[2]));
                    break;
                case "PhoneBridge":
                    service.PhoneBridge(args[2], args[3], args[4]);
                    break;
                default:
                    Console.Error.WriteLine("unknown command " + args[1]);
                    return 2;
            }
            ((IClientChannel)service).Close();
            factory.Close();
            Console.WriteLine(args[1] + " sent to " + address);
            return 0;
        }
    }
}
