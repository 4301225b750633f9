/*
 * The RingCentral cloud phone client (vendor code RNGCN).
 */
namespace CloudPhoneSystems.Classes
{
    public class RingCentralAPI : CloudPhoneAPI
    {
        public RingCentralAPI() : base("RingCentral")
        {
        }
    }
}
