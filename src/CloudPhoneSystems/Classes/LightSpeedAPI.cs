/*
 * The LightSpeed cloud phone client (vendor code LTSPD).
 */
namespace CloudPhoneSystems.Classes
{
    public class LightSpeedAPI : CloudPhoneAPI
    {
        public LightSpeedAPI() : base("LightSpeed")
        {
        }
    }
}
