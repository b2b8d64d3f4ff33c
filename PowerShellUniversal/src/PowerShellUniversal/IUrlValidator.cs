/*
 * Validates URLs per type. Overloads resolve by static type, so an Endpoint typed as object
 * reaches Validate(object).
 */
namespace PowerShellUniversal
{
    public interface IUrlValidator
    {
        void Validate(object value);
        void Validate(Endpoint endpoint);
        void Validate(Dashboard dashboard);
        void Validate(PublishedFolder publishedFolder);
        void Validate(Page page);
    }
}
