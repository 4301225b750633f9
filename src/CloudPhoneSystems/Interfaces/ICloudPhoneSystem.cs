/*
 * A cloud phone system client: Connect signs the user's extension in and calls OnConnect; each
 * incoming call goes to OnNotify with the caller's number. Both are called on Parent's thread.
 * Dispose signs the extension out.
 */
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
