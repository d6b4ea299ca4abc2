// Stand-in for the Vintasoft TWAIN library, which is not served; the scanner it drives is a
// device. The registration only keeps what it is given.
namespace Vintasoft.Twain
{
    public class TwainGlobalSettings
    {
        public string UserName { get; private set; }
        public string UserEmail { get; private set; }
        public string RegistrationCode { get; private set; }

        public void Register(string userName, string userEmail, string registrationCode)
        {
            UserName = userName;
            UserEmail = userEmail;
            RegistrationCode = registrationCode;
        }
    }
}
