/*
 * Supplies this node's name and a schedule id derived for a given Schedule.
 */
namespace PowerShellUniversal
{
    public interface INodeNameService
    {
        string GetNodeName();
        string GetScheduleId(Schedule schedule);
    }
}
