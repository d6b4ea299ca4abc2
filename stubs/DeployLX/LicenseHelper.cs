// Stand-in for the DeployLX licensing library, which is not served. It validates no licence:
// Check always refuses, so the program ends where it would on a refused licence.
namespace DeployLX.Licensing.v5
{
    public class LicenseHelper
    {
        public bool Check(bool showForms)
        {
            return false;
        }
    }
}
