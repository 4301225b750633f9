/*
 * The two data services that the program reads (thin) and writes (thick) through.
 */
namespace Proxies
{
    public static class ProxyManager
    {
        public static ThinDataService ThinDataServiceProxy { get; } = new ThinDataService();
        public static ThickDataService ThickDataServiceProxy { get; } = new ThickDataService();

        public static void RefreshAllConnections()
        {
            ThinDataServiceProxy.Refresh();
            ThickDataServiceProxy.Refresh();
        }
    }
}
