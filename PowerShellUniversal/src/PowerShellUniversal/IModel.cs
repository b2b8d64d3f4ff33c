/*
 * Gives every stored entity a settable long Id, the constraint that ITable and IDatabase place on
 * their types.
 */
namespace PowerShellUniversal
{
    public interface IModel
    {
        long Id { get; set; }
    }
}
