/*
 * Two feature checks with opposite polarity: one asks whether enabled, the other whether disabled.
 */
namespace PowerShellUniversal
{
    public interface IFeaturesService
    {
        bool IsExperimentalFeatureEnabled(ExperimentalFeatures feature);
        bool IsFeatureDisabled(Features feature);
    }
}
