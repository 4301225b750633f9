/*
 * The outcome of a processing step, told to the user by its Description.
 */
namespace IMSCore.Common.Classes
{
    public class ProcessResult
    {
        public bool Success { get; set; }
        public string Description { get; set; }
    }
}
