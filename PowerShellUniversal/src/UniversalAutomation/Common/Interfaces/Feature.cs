/*
 * Three feature areas that the license service checks one at a time.
 */
namespace UniversalAutomation.Common.Interfaces
{
    public enum Feature
    {
        Api,
        Automation,
        Dashboard
    }
}
