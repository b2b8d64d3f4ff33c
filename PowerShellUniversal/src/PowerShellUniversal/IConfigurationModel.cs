/*
 * Extends IModel with a settable ReadOnly flag for configuration-backed entities.
 */
namespace PowerShellUniversal
{
    public interface IConfigurationModel : IModel
    {
        bool ReadOnly { get; set; }
    }
}
