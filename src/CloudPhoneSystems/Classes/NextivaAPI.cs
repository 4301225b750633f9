/*
 * The Nextiva cloud phone client (vendor code NXTVA).
 */
namespace CloudPhoneSystems.Classes
{
    public class NextivaAPI : CloudPhoneAPI
    {
        public NextivaAPI() : base("Nextiva")
        {
        }
    }
}
