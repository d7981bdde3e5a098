/*
 * Callbacks for two-level progress: a main stage and sub-steps, each with an init call and a
 * message.
 */
namespace GSFileLibrary
{
    public interface ProgressHandlerInf
    {
        void MainInit(int maxMainProgress, string message);
        void SubInit(long maxSubProgress, string message);        
        void MainProgress(int mainProgress, string message);
        void SubProgress(int subProgress, string message);
    }
}
