// Shell types for the cloud phone issue; replaced by the real ones.
using System;
using System.Windows.Forms;
namespace CloudPhoneSystems.Interfaces
{
    public interface ICloudPhoneSystem : IDisposable
    {
        Form Parent { get; set; }
        Action OnConnect { get; set; }
        Action<string> OnNotify { get; set; }
        void Connect(string login, string password, string extension, string directNumber);
    }
}
namespace CloudPhoneSystems.Classes
{
    public class NextivaAPI : Interfaces.ICloudPhoneSystem { public Form Parent { get; set; } public Action OnConnect { get; set; } public Action<string> OnNotify { get; set; } public void Connect(string a, string b, string c, string d) { } public void Dispose() { } }
    public class RingCentralAPI : NextivaAPI { }
    public class LightSpeedAPI : NextivaAPI { }
}
namespace IMSCore.Notes.Classes { public static class FormManager { public static void NewCloudPhoneNote(string phone) { } } }
