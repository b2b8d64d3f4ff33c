/*
 * Names three module sources; Local is zero and so the default value.
 */
namespace PowerShellUniversal
{
    public enum ModuleSource
    {
        Local,
        Gallery,
        IronmanGallery
    }
}
