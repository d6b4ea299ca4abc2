/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System.Threading.Tasks;
using Microsoft.Win32.TaskScheduler;

namespace DICOMPrintStudio
{
    class TaskScheduler
    {
        public TaskScheduler()
        {

        }

    }
}
